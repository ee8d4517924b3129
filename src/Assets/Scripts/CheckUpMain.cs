/*
 * Drives the check-up scene. On start it slides the tool scroller in, shows one of two character
 * children and records in IsSeconde whether the second one was chosen. Each tool handler is a
 * button method gated by a flag on GameManager.Instance; it brings its prop on screen and then
 * clears that flag. The drag scripts on those props set the next flag when their task ends, so the
 * flags set the order of the tools. Nextbutton and onYesClick both load scene index 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckUpMain : MonoBehaviour
{
    public GameObject Tissue;
    public GameObject ToolsScroller;
    public GameObject Spray;
    public GameObject Tube;
    public GameObject Screen;
    public GameObject EcgPoint1;
    public GameObject EcgPoint2;
    public GameObject EcgScreen;
    public GameObject OxiCelender;
    public GameObject OxiMask;
    public GameObject StethoMachine;
    public GameObject Stetho;
    public GameObject Thermameter;
    public GameObject ThermoBar;
    public GameObject Tray;
    public GameObject Injection;
    public GameObject Character;
    public GameObject Tools;
    public GameObject Loading;
    public GameObject PopUp;

    /// <summary>
    /// True only when Start found Character set to 1; Nextbutton reads it to choose level 7 over
    /// level 3.
    /// </summary>
    public bool IsSeconde;

    void Start()
    {
        RALNELOR.Instance.LogEvent("CheckUpScene");
        iTween.MoveTo(ToolsScroller,iTween.Hash("x",-2.34f,"time", 1f, "easetype", iTween.EaseType.linear));
        // Clearing Injection makes InjectionFunc, which runs only while it is false, available at
        // the start of each visit.
        GameManager.Instance.Injection = false;
        if(GameManager.Instance.Character==0)
        {
            Character.transform.GetChild(0).gameObject.SetActive(true);
        }
         // Character is put back to 0 after being read, so a later load shows the first child
         // unless something sets it to 1 again; any other value activates neither child.
         if(GameManager.Instance.Character==1)
        {
            Character.transform.GetChild(1).gameObject.SetActive(true);
            GameManager.Instance.Character = 0;
            GameManager.Instance.Injection = false;
            IsSeconde = true;
        }

    }
    public void BackButton()
    {
        PopUp.SetActive(true);

    }
    public void onYesClick()
    {
        SceneManager.LoadScene(2); 
    }
    void Update()
    {
        // Escape hides the popup rather than opening it, so it cancels what BackButton opened.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
             PopUp.SetActive(false);
        }
    }

    public void Nextbutton()
    {
        // LoadScene takes effect after the current frame, so the values set below still apply.
        // Example: with IsSeconde true, level3 becomes true and level 3, then level7 becomes true
        // and level ends as 7.
        SceneManager.LoadScene(2);
        GameManager.Instance.level3 = true;
        GameManager.Instance.level = 3;
        if(IsSeconde)
        {
             SceneManager.LoadScene(2);
        GameManager.Instance.level7 = true;
        GameManager.Instance.level = 7;
        }
       
    }
    /// <summary>
    /// Shared by every tool handler to slide the tray to x -1.78 before a prop appears.
    /// </summary>
    public void MoveTray()
    {
        iTween.MoveTo(Tray,iTween.Hash("x",-1.78f,"time", 0.5f, "easetype", iTween.EaseType.linear));
    }
    /// <summary>
    /// Unlike the other handlers, this one runs while its flag is false and then sets it true. Each
    /// handler stops the Animator on one Tools child and resets its scale to 1. Children 0 to 7
    /// serve InjectionFunc, ThermaMeter, StethoFunc, OxiMaskFunc, EcgFunc, TubeFunc, SprayFunc and
    /// TissueFunc in that order.
    /// </summary>
    public void InjectionFunc()
    {
        if(!GameManager.Instance.Injection)
        {
            MoveTray();
            Tools.transform.GetChild(0).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1,1,1);
            iTween.MoveTo(Injection,iTween.Hash("x",-1.5f,"time", 0.5f, "easetype", iTween.EaseType.linear));   
            GameManager.Instance.Injection = true;   
        }
    }

    public void ThermaMeter()
    {
        // InjectionScript.onDone sets this flag, so this handler does nothing until the injection
        // task has finished.
        if(GameManager.Instance.ThermaMeter)
        {
             MoveTray();
            Tools.transform.GetChild(1).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(1).gameObject.transform.localScale = new Vector3(1,1,1);
            Thermameter.SetActive(true);
           iTween.MoveTo(Thermameter,iTween.Hash("x",-1.84f,"time", 0.5f, "easetype", iTween.EaseType.linear));   
            ThermoBar.SetActive(true);
            iTween.MoveTo(ThermoBar,iTween.Hash("x",-2.713328f,"time", 0.5f, "easetype", iTween.EaseType.linear));   
            GameManager.Instance.ThermaMeter = false;
        }
    }
    public void StethoFunc()
    {
        if(GameManager.Instance.Stetho)
        {
              MoveTray();
            Tools.transform.GetChild(2).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(2).gameObject.transform.localScale = new Vector3(1,1,1);
            Stetho.SetActive(true);
           iTween.MoveTo(Stetho,iTween.Hash("x",-1.75f,"time", 0.5f, "easetype", iTween.EaseType.linear));   
           StethoMachine.SetActive(true);
            iTween.MoveTo(StethoMachine,iTween.Hash("x",2.13f,"time", 0.5f, "easetype", iTween.EaseType.linear));   
              GameManager.Instance.Stetho = false;
        }
    }
    public void OxiMaskFunc()
    {
        // OxiMask is only activated, not tweened, so it appears where it was placed in the scene.
        if(GameManager.Instance.Mask)
        {
            Tools.transform.GetChild(3).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(3).gameObject.transform.localScale = new Vector3(1,1,1);
            MoveTray();
            OxiCelender.SetActive(true);
            iTween.MoveTo(OxiCelender,iTween.Hash("x",-1.73f,"time", 0.5f, "easetype", iTween.EaseType.linear));   
             OxiMask.SetActive(true);
            GameManager.Instance.Mask = false;
        }

    }

    public void EcgFunc()
    {
        if(GameManager.Instance.EcgScreen)
        {
            Tools.transform.GetChild(4).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(4).gameObject.transform.localScale = new Vector3(1,1,1);
            Screen.SetActive(true);
            MoveTray();
            EcgPoint1.SetActive(true); 
            iTween.MoveTo(EcgPoint1,iTween.Hash("x",-1.31f,"time", 0.5f, "easetype", iTween.EaseType.linear));
            EcgPoint2.SetActive(true);
            iTween.MoveTo(EcgPoint2,iTween.Hash("x",-2.17f,"time", 0.5f, "easetype", iTween.EaseType.linear));
            EcgScreen.SetActive(true);
            iTween.MoveTo(EcgScreen,iTween.Hash("x",-2.34f,"time", 0.5f, "easetype", iTween.EaseType.linear));

            GameManager.Instance.EcgScreen = false;
        }
    }
    public void TubeFunc()
    {
        if(GameManager.Instance.Tube)
        {
            Tools.transform.GetChild(5).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(5).gameObject.transform.localScale = new Vector3(1,1,1);
            MoveTray();
            Tube.SetActive(true);
            iTween.MoveTo(Tube,iTween.Hash("x",-1.78f,"time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Tube = false;

        }
    }

    public void SprayFunc()
    {
        if(GameManager.Instance.Spray)
        {
          Tools.transform.GetChild(6).gameObject.GetComponent<Animator>().enabled = false;
          Tools.transform.GetChild(6).gameObject.transform.localScale = new Vector3(1,1,1);
            MoveTray();
            Spray.SetActive(true);
            iTween.MoveTo(Spray,iTween.Hash("x",-1.81f,"time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Spray = false;
        }
    }
    public void TissueFunc()
    {
        // SprayDrag.OnDone sets this flag, so this handler waits on the spray task.
        if(GameManager.Instance.Tissue)
        {
            Tools.transform.GetChild(7).gameObject.GetComponent<Animator>().enabled = false;
            Tools.transform.GetChild(7).gameObject.transform.localScale = new Vector3(1,1,1);
            MoveTray();
            Tissue.SetActive(true);
            iTween.MoveTo(Tissue,iTween.Hash("x",-1.73f,"time", 0.5f, "easetype", iTween.EaseType.linear));
            GameManager.Instance.Tissue = false;
        }
    }
    
}
