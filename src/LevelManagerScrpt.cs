/*
 * Runs the difficulty selection screen and keeps the unlock flags and the key balance in
 * PlayerPrefs. Start hides the three mode panels, then sets each lock, buy button and mode button
 * from the Hard and Harsh flags. Three_Mode_Panel shows one mode panel and records Mode, and the
 * Unlock methods spend keys to set those flags. SubMode_Button records LevelNo and loads build
 * index 2, so Mode and LevelNo stay saved for the scene that loads next.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelManagerScrpt : MonoBehaviour 
{
    
   
    /// <summary>
    /// Panels for the three difficulty modes; Three_Mode_Panel activates at most one of them.
    /// </summary>
    public GameObject EASY;
    public GameObject HARD;
    public GameObject SUPERHARD;
    public GameObject LoadingImage;
    public GameObject Level_Panel;
    public Text ScoreTxt;
    /// <summary>
    /// Lock overlays, mode buttons and buy buttons for the two paid modes; a buy button is hidden
    /// once its mode is unlocked.
    /// </summary>
    public Image HardLock;
    public Image HarshLock;
    public Button HardBtn;
    public Button HarshBtn;
    public Button BuyBtn2;
    public Button BuyBtn3;
    
   
	
		void Start () 
		{
			LoadingImage.SetActive(false);
			EASY.gameObject.SetActive(false);
			HARD.gameObject.SetActive(false);
			SUPERHARD.gameObject.SetActive(false);

            // A missing Hard key reads as 0, so the mode starts locked with its buy button
            // showing.
            if (PlayerPrefs.GetInt("Hard")==1)
            {
                HardLock.enabled=false;
                BuyBtn2.gameObject.SetActive(false);
                HardBtn.interactable=true;
            }
            else
            {
                HardBtn.interactable=false;
                BuyBtn2.gameObject.SetActive(true);
                HardLock.enabled=true;
            }
            if (PlayerPrefs.GetInt("Harsh")==1)
            {
                HarshLock.enabled=false;
                 BuyBtn3.gameObject.SetActive(false);
                HarshBtn.interactable=true;
            }
            else
            {
                HarshLock.enabled=true;
                 BuyBtn3.gameObject.SetActive(true);
                HarshBtn.interactable=false;
            }
            // Shows the saved key balance, which is 0 when nothing has been saved.
            ScoreTxt.text=PlayerPrefs.GetInt("Keys").ToString();

        }
    public void Level_Panel_Fn()
    {
        Level_Panel.gameObject.SetActive(true);
    }
        public void Three_Mode_Panel(int LevelNo)
         {
             Level_Panel.gameObject.SetActive(false);
             
            
              // Only 1, 2 or 3 show a panel; any other value leaves the level panel hidden and
              // none of the three shown.
              if(LevelNo==1)
              {
                  
                   PlayerPrefs.SetInt("Mode", 1);
                   EASY.gameObject.SetActive(true);
                   HARD.gameObject.SetActive(false );
                   SUPERHARD.gameObject.SetActive(false );

   
               }

               if(LevelNo==2)
              {
                  
                   PlayerPrefs.SetInt("Mode", 2);
                   EASY.gameObject.SetActive(false);
                   HARD.gameObject.SetActive(true );
                   SUPERHARD.gameObject.SetActive(false);

              
             }


             if(LevelNo==3)
              {
                  
                   PlayerPrefs.SetInt("Mode", 3);
                   EASY.gameObject.SetActive(false);
                    HARD.gameObject.SetActive(false );
                   SUPERHARD.gameObject.SetActive(true);

              
             }

		}

        public void Unlock2ndLevel()
        {
            // Costs 1500 keys and runs only while Hard is still 0; for example, 2000 keys leave
            // 500 and set Hard to 1. With too few keys nothing changes.
            if (PlayerPrefs.GetInt("Keys")>=1500 && PlayerPrefs.GetInt("Hard")==0)
            {
                PlayerPrefs.SetInt("Keys",PlayerPrefs.GetInt("Keys")-1500);
                 PlayerPrefs.SetInt("Hard",1);
                ScoreTxt.text=PlayerPrefs.GetInt("Keys").ToString();
                HardLock.enabled=false;
                HardBtn.interactable=true;
                Debug.Log("purchased 2d");
                disableButton(BuyBtn2);
            }
        }
        public void Unlock3rdLevel()
        {
            // Same rule as Unlock2ndLevel but for Harsh at 3000 keys; for example, 3500 keys leave
            // 500.
            if (PlayerPrefs.GetInt("Keys")>=3000 && PlayerPrefs.GetInt("Harsh")==0)
            {
                PlayerPrefs.SetInt("Keys",PlayerPrefs.GetInt("Keys")-3000);
                 PlayerPrefs.SetInt("Harsh",1);
                ScoreTxt.text=PlayerPrefs.GetInt("Keys").ToString();
                HarshLock.enabled=false;
                HarshBtn.interactable=true;
                Debug.Log("purchased 3rd");
                disableButton(BuyBtn3);
            }
        }

	public void Back_To_Start () 
			{ 
				// The loading image is turned on before the scene at build index 0 is loaded.
				LoadingImage.SetActive(true);
				SceneManager.LoadScene(0);
			}

		public void Back_To_LevelMainManager () 
			{
                                                                  
				EASY.gameObject.SetActive(false);
                HARD.gameObject.SetActive(false );
                SUPERHARD.gameObject.SetActive(false);
                Level_Panel.gameObject.SetActive(true);

			}

		  public void SubMode_Button(int i)
			{
              // Index i is stored one higher, so button 0 saves LevelNo 1; build index 2 is then
              // loaded.
              PlayerPrefs.SetInt("LevelNo",i+1);
              LoadingImage.SetActive(true);
               SceneManager.LoadScene(2);
			}
    /// <summary>
    /// Deactivates the whole GameObject, so the button disappears instead of only greying out.
    /// </summary>
    private void disableButton(Button btn)
    {
        btn.gameObject.SetActive(false);
    }

    
		
	

	void Update () 
	{
	}




}
