/*
 * Runs a five-round tapping quiz over twelve food objects. BeginGame resets the board and plays an
 * intro clip, and TweenBeginGame seeds TimeIng with 0 and 12 and plays the first target's prompt.
 * TweenTimeIng then starts the one-second Timeings countdown. A tap (UserSelectResault) or a
 * timeout (TimeOver) marks the round on a Quan marker and schedules ReBeginGame, or ToScoring
 * after the fifth round, each delayed by the length of the clip just played. A tapped food shows
 * its first child until the next round, and the character plays "hd 0" for a right tap or "hd 1"
 * for a wrong one before returning to "dj 0".
 */
using UnityEngine;

public class G3Control : MonoBehaviour, GControl {
    /// <summary>
    /// 正確的声音
    /// </summary>
    public AudioClip[] AudRight=new AudioClip[10];
    /// <summary>
    ///錯誤的声音
    /// </summary>
    public AudioClip[] AudWorng=new AudioClip[10];
    /// <summary>
    /// 正確的声音
    /// </summary>
    public AudioClip[] AudRightCn=new AudioClip[10];
    /// <summary>
    ///錯誤的声音
    /// </summary>
    public AudioClip[] AudWorngCn = new AudioClip[10];
    /// <summary>
    /// 回合開始的声音
    /// </summary>
    public AudioClip[] AudCN=new AudioClip[10];
    /// <summary>
    /// 回合開始的声音
    /// </summary>
    public AudioClip[] AudEN=new AudioClip[10];    
    /// <summary>
    /// 抢答開始的声音
    /// </summary>
    public AudioClip[] AudKpCN=new AudioClip[10];
    /// <summary>
    /// 抢答開始的声音
    /// </summary>
    public AudioClip[] AudKpEN=new AudioClip[10];    
    /// <summary>
    /// 正確答案的效果声
    /// </summary>
    public AudioClip RightEf;
    /// <summary>
    /// 錯誤答案的效果声
    /// </summary>
    public AudioClip WorngEf;
    /// <summary>
    /// 結果显示
    /// </summary>
    public Texture2D[] ResaultTex=new Texture2D[2];
    public Texture2D[] KpImage=new Texture2D[10];
    /// <summary>
    /// Round markers indexed by Round 0 to 4 and read by ToScoring, so at least five entries are
    /// needed.
    /// </summary>
    public GameObject[] Quan=new GameObject[5];
    /// <summary>
    /// Entry 0 is set on a correct tap, entry 1 on a wrong tap or timeout.
    /// </summary>
    public Texture2D[] QuanRW=new Texture2D[2];
    public Texture2D[] TimeTex=new Texture2D[5];
    public GameObject MainObj;
    public AudioClip AudTimeing;

    /// <summary>
    /// Zero-based count of finished rounds, used as the marker index before it is incremented; a
    /// round ending at 4 leads to scoring.
    /// </summary>
    private int Round;
    private int GameType;
    /// <summary>
    /// With 5, ticks 0 to 5 update the timer and tick 6 calls TimeOver.
    /// </summary>
    private int TimeIngMax=5;
    /// <summary>
    /// Current target, compared with the tapped index and used to pick the prompt clip.
    /// </summary>
    private int SelecttIndex=-1;
    private int UseSelectIndex=-1;
    /// <summary>
    /// Taps are handled only while this is true.
    /// </summary>
    private bool IsTiming=false;//是否开始计时
    private bool IsTween = false;
    private int TimeIngIndex=0;
    private string[] Organ = { "biscuit", "bread", "cake", "candy", "chicken", "egg", "fish", "icecream", "meat", "noodles", "rice", "soup" };
    /// <summary>
    /// Tells Update to restore the idle loop once the one-shot answer animation ends.
    /// </summary>
    private bool isTestAni = false;
    /// <summary>
    /// First camera AudioSource for voice; AudSoe1, the second, plays effects at the same time.
    /// </summary>
    private AudioSource AudSoe;
    private AudioSource AudSoe1;
    private GameObject Bg;
    private GameObject Menu;
    public GameObject Resault;
    public GameObject TimerObj;
    /// <summary>
    /// Food objects in TouchDown's index order; SetShiWu(id, ...) indexes it with the tapped index,
    /// so it needs twelve entries in that order.
    /// </summary>
    public GameObject[] ShiWu;
    public ControlScoring csi;

	UIEventControl uiec;//玩家控制
	// Use this for initialization
	void Start () {        
        // Subscribes to the UIEventControl on this GameObject so raycast hits reach TouchDown and
        // TouchUp.
        uiec=GetComponent<UIEventControl>();
        uiec.TouchDown += new UIEventControl.TouchDownEvent(TouchDown);
        uiec.TouchUp += new UIEventControl.TouchUpEvent(TouchUp);        
        Bg = GameObject.Find("Bg");
        Menu = GameObject.Find("Menu");

        // The main camera needs at least two AudioSource components.
        AudioSource[] aus = Camera.mainCamera.gameObject.GetComponents<AudioSource>();
        AudSoe = aus[0];
        AudSoe1 = aus[1];

        // Hides every food highlight before anything is tapped.
        SetShiWu();
	}
	
	// Update is called once per frame
	void Update () {

        if (IsTiming)
        {
        }
        // Once the one-shot "hd" clip stops, the looping "dj 0" clip resumes.
        if (isTestAni&& !MainObj.animation.isPlaying) { 
            isTestAni=false;
            MainObj.animation.wrapMode = WrapMode.Loop;
            MainObj.animation.Play("dj 0");
        }
	}

    //-------------------------------------------------
    // 1. 生成隨機回合
    public void BeginGame()
    {
        // An exception is caught and dropped, skipping every later step.
        try
        {
            MainObj.animation.wrapMode = WrapMode.Loop;
            MainObj.animation.Play("dj 0");
            // Undoes ToScoring's shift to x = 5000 for camera and background; only ResetGame moves
            // the menu back.
            Camera.mainCamera.gameObject.transform.position = new Vector3(0, Camera.mainCamera.gameObject.transform.position.y, Camera.mainCamera.gameObject.transform.position.z);
            Bg.transform.position = new Vector3(0, Bg.transform.position.y, Bg.transform.position.z);
            SetQuan(-1, 0);
            SetResault(-1);
            UseSelectIndex = -1;
            IsTiming = false;
            SetTimerImage(-1);
            // Clears food highlights left from the previous game.
            SetShiWu();
            Round = 0;
            GameType = 0;
            if (UIEventControl.ENCN == 0)
            {
                AudSoe.PlayOneShot(AudCN[0]);
            }
            else
            {
                AudSoe.PlayOneShot(AudEN[0]);
            }

            // The first round waits for the intro clip, which is Chinese when ENCN is 0 and
            // English otherwise.
            Invoke("TweenBeginGame", (UIEventControl.ENCN == 0 ? AudCN[0] : AudEN[0]).length);
            IsTween = true;
        }
        catch (System.Exception)
        {
        }
    }
    private void TweenBeginGame()
    {
        // Seeds TimeIng with 0 and 12 for the twelve foods; later rounds draw targets without
        // reseeding.
        TimeIng.Random2Start(0, 12);
        SelecttIndex = TimeIng.Random2Index();
        if (UIEventControl.ENCN == 0)
        {
            AudSoe.PlayOneShot(AudKpCN[SelecttIndex]);
        }
        else if (UIEventControl.ENCN == 1)
        {
            AudSoe.PlayOneShot(AudKpEN[SelecttIndex]);
        }
        // The countdown starts only after the prompt clip ends.
        Invoke("TweenTimeIng", (UIEventControl.ENCN == 0 ? AudKpCN[SelecttIndex] : AudKpEN[SelecttIndex]).length);
        IsTween = true;
    }
    public void ToScoring()
    {
        int wrong = 0;
        csi.JiFenReset();
        for (int i = 0; i < Quan.Length; i++)
        {
            // Counts markers whose texture is named "0"; each of the five rounds sets its marker,
            // so every texture is current.
            if (Quan[i].transform.GetChild(0).gameObject.renderer.material.mainTexture.name == "0")
            {
                wrong++;
            }
        }
        // 1–2 matches give one star, 3–4 give two, 5 give three, and 0 gives none; for example, 5
        // matches call SetStar(3).
        if (wrong <= 2 && wrong > 0)
            csi.SetStar(1);
        else if (wrong <= 4 && wrong > 2)
            csi.SetStar(2);
        else if (wrong == 5)
            csi.SetStar(3);
        else
            csi.SetStar(0);

        // Moves camera, menu and background to x = 5000 and hides the round UI; ResetGame moves
        // them back.
        Camera.mainCamera.gameObject.transform.position = new Vector3(5000, Camera.mainCamera.gameObject.transform.position.y, Camera.mainCamera.gameObject.transform.position.z);
        Menu.transform.position = new Vector3(5000, Menu.transform.position.y, Menu.transform.position.z);
        Bg.transform.position = new Vector3(5000, Bg.transform.position.y, Bg.transform.position.z);
        SetQuan(-1, 0);
        SetResault(-1);
        SetTimerImage(-1);
    }
    public void NewResetGame()
    {
        // Stops the voice clip and cancels every pending Invoke, so no tick, next round or scoring
        // from the old game runs after the restart.
        AudSoe.Stop();
        CancelInvoke();
        ResetGame();
    }
    public void ResetGame()
    {
        // Used by NewResetGame and JiFReset; it puts all three objects back at x = 0 before
        // BeginGame.
        Camera.mainCamera.gameObject.transform.position = new Vector3(0, Camera.mainCamera.gameObject.transform.position.y, Camera.mainCamera.gameObject.transform.position.z);
        Menu.transform.position = new Vector3(0, Menu.transform.position.y, Menu.transform.position.z);
        Bg.transform.position = new Vector3(0, Bg.transform.position.y, Bg.transform.position.z);
        BeginGame();
    }
    // 2. 重新開始一回合
    public void ReBeginGame()
    {
        // Runs after the feedback clip; it clears the result and the countdown, starts the next
        // prompt, and hides the last tapped food.
        IsTween = true;
        SetResault(-1);
        SetTimerImage(-1);
        TweenReBeginGame();
        SetShiWu();
    }
    private void TweenReBeginGame()
    {
        UseSelectIndex = -1;
        // Draws the next target without reseeding, then waits for the prompt clip before timing.
        SelecttIndex = TimeIng.Random2Index();
        if (UIEventControl.ENCN == 0)
        {
            AudSoe.PlayOneShot(AudKpCN[SelecttIndex]);
        }
        else if (UIEventControl.ENCN == 1)
        {
            AudSoe.PlayOneShot(AudKpEN[SelecttIndex]);
        }
        Invoke("TweenTimeIng", (UIEventControl.ENCN == 0 ? AudKpCN[SelecttIndex] : AudKpEN[SelecttIndex]).length);
        IsTween = true;
    }
    private void TweenTimeIng()
    {
        // Resets the tick count, opens the tap gate and runs the first tick at once.
        TimeIngIndex = 0;
        IsTiming = true;
        IsTween = false;
        Timeings();
    }
    // 4. 計時中
    private void Timeings()
    {
        // Each tick reschedules itself one second later while IsTiming holds: ticks 0–4 show
        // TimeTex[4] down to TimeTex[0], tick 5 hides the timer, and tick 6 calls TimeOver, about
        // six seconds in.
        if (TimeIngIndex <= TimeIngMax) {           
            // Once timing stops, the chain ends without rescheduling.
            if (IsTiming)
            {
                Invoke("Timeings", 1);
                SetTimerImage(TimeIngMax-1 - TimeIngIndex);
            }   
        }
        else
        {
            TimeOver();                
        }
        TimeIngIndex++;
    }
    // 5. 時間到了 ***
    private void TimeOver()
    {
        // Closes the tap gate so a late tap cannot also mark this round.
        IsTiming = false;
        // Both branches show a wrong result and marker and differ only in the next step: scoring
        // after round index 4, otherwise ReBeginGame.
        if (Round >= 4)
        {//5
            int rd = Random.Range(0, AudWorng.Length);
            AudioClip ac;
            if (UIEventControl.ENCN == 0)
            {
                ac = AudWorngCn[rd];
            }
            else
            {
                ac = AudWorng[rd];
            }
            Invoke("ToScoring", ac.length);
            AudSoe.PlayOneShot(ac);
            AudSoe1.PlayOneShot(WorngEf);
            SetResault(1);
            SetQuan(Round, 2);
            IsTween = true;
        }
        else
        {//7
            int rd = Random.Range(0, AudWorng.Length);
            AudioClip ac;
            if (UIEventControl.ENCN == 0)
            {
                ac = AudWorngCn[rd];
            }
            else
            {
                ac = AudWorng[rd];
            }
            Invoke("ReBeginGame", ac.length);
            AudSoe.PlayOneShot(ac);
            AudSoe1.PlayOneShot(WorngEf);
            SetResault(1);
            SetQuan(Round, 2);
            IsTween = true;
        }
        Round++;
    }
    // 6. 角色選到了一個
    private void UserSelectResault(int index)
    {
        // Taps outside the countdown are ignored.
        if (IsTiming)
        {
            int usi = index;
            // The tapped food shows its first child whether the answer is right or wrong;
            // ReBeginGame hides it again.
            SetShiWu(usi, true);
            AudioClip ac;
            // Matching the target plays a right clip and "hd 0"; any other food plays a wrong clip
            // and "hd 1".
            if (usi == SelecttIndex)
            { //6
                int rd = Random.Range(0, AudWorng.Length);
                if (UIEventControl.ENCN == 0)
                {
                    ac = AudRightCn[rd];
                }
                else
                {
                    ac = AudRight[rd];
                }
                AudSoe.PlayOneShot(ac);
                AudSoe1.PlayOneShot(RightEf);
                SetResault(0);
                SetQuan(Round, 1);

                MainObj.animation.wrapMode = WrapMode.Once;
                MainObj.animation.Play("hd 0");
                isTestAni = true;
            }
            else
            {//7
                int rd = Random.Range(0, AudWorng.Length);
                if (UIEventControl.ENCN == 0)
                {
                    ac = AudWorngCn[rd];
                }
                else
                {
                    ac = AudWorng[rd];
                }
                AudSoe.PlayOneShot(ac);
                AudSoe1.PlayOneShot(WorngEf);
                SetResault(1);
                SetQuan(Round , 2);

                MainObj.animation.wrapMode = WrapMode.Once;
                MainObj.animation.Play("hd 1");
                isTestAni = true;
            }

            // After round index 4 the game goes to scoring, otherwise to the next round, each
            // after the feedback clip's length.
            if (Round >= 4)
            {
                // Cancels the queued tick so a tick queued as the last one cannot reach TimeOver
                // and mark the round again.
                CancelInvoke("Timeings");
                IsTiming = false;
                Invoke("ToScoring", ac.length);
                IsTween = true;
            }
            else
            {
                CancelInvoke("Timeings");
                IsTiming = false;
                Invoke("ReBeginGame", ac.length);
                IsTween = true;
            }
            Round++;
        }
    }
    //------------------tweens------------------
    private void iTweenComplate(string args)
    {
    }
    //--------------触控------------------
	/// <summary>
	/// 键盘按下
	/// </summary>
    public void TouchDown(GameObject gob)
    {
        // Objects are matched only by GameObject name.
        string gname = gob.name;

        switch (gname)
        {
            // Indices 0–11 follow the order of Organ and ShiWu.
            case "biscuit":
                UserSelectResault(0);
                break;
            case "bread":
                UserSelectResault(1);
                break;
            case "cake":
                UserSelectResault(2);
                break;
            case "candy":
                UserSelectResault(3);
                break;
            case "chicken":
                UserSelectResault(4);
                break;
            case "egg":
                UserSelectResault(5);
                break;
            case "fish":
                UserSelectResault(6);
                break;
            case "icecream":
                UserSelectResault(7);
                break;
            case "meat":
                UserSelectResault(8);
                break;
            case "noodles":
                UserSelectResault(9);
                break;
            case "rice":
                UserSelectResault(10);
                break;
            case "soup":
                UserSelectResault(11);
                break;

            case "Close":
                // Each exit or game-switch case stores the target scene under SenceName, then
                // loads the Tweens scene.
                PlayerPrefs.SetString("SenceName", "EnCard");
                Application.LoadLevel("Tweens");
                break;
            case "Reset":
                NewResetGame();
                break;
            case "Miusic":
                break;
            case "JiFClose":
                PlayerPrefs.SetString("SenceName", "EnCard");
                Application.LoadLevel("Tweens");
                break;
            case "JiFReset":
                ResetGame();
                break;
            case "BinClose":
                PlayerPrefs.SetString("SenceName", "EnCard");
                Application.LoadLevel("Tweens");
                break;
            case "BinOk":
                BeginGame();
                break;
            case "ToG1":
                PlayerPrefs.SetString("SenceName", "G1");
                Application.LoadLevel("Tweens");
                break;
            case "ToG2":
                PlayerPrefs.SetString("SenceName", "G2");
                Application.LoadLevel("Tweens");
                break;
        }
    }
    /// <summary>
    /// 键盘抬起
    /// </summary>
    public void TouchUp(GameObject gob)
    {
        string gname = gob.name;

        // No names are handled, so releases have no effect.
        switch (gname) { 
        }
    }
    //------
    public void SetShiWu(int id,bool isShow)
    {
        // Shows or hides the first child of food id; id must be a valid ShiWu index.
        ShiWu[id].transform.GetChild(0).gameObject.SetActive(isShow);
    }
    public void SetShiWu()
    {
        // Hides every food's first child.
        for (int i = 0; i < ShiWu.Length; i++)
        {
            ShiWu[i].transform.GetChild(0).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 設置選擇題狀態
    /// </summary>
    /// <param name="index">索引</param>
    /// <param name="type">（-1）全部關閉（0）關閉指定的物件（1）顯示正確符號（2）顯示錯誤符號</param>
    private void SetQuan(int index, int type)
    {
        // An index of -1 is checked before type, so SetQuan(-1, x) hides all markers for any x.
        if (index == -1)
        {
            for (int i = 0; i < Quan.Length; i++)
            {
                Quan[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }
        else if (type == 0)
        {
            Quan[index].transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (type == 1)
        {
            Quan[index].transform.GetChild(0).gameObject.SetActive(true);
            Quan[index].transform.GetChild(0).gameObject.renderer.material.mainTexture = QuanRW[0];
        }
        else if (type == 2)
        {
            Quan[index].transform.GetChild(0).gameObject.SetActive(true);
            Quan[index].transform.GetChild(0).gameObject.renderer.material.mainTexture = QuanRW[1];
        }
    }
    /// <summary>
    /// 設置對錯結果
    /// </summary>
    private void SetResault(int type) {
        // Called with 0 for correct, 1 for wrong or timeout, and -1 to hide.
        if (type == -1)
        {
            Resault.SetActive(false);
        }
        else
        {
            Resault.SetActive(true);
            Resault.renderer.material.mainTexture = ResaultTex[type];
        }
    }
    private void SetTimerImage(int index)
    {
        if (index == -1)
        {
            TimerObj.SetActive(false);
        }
        else {
            // Timeings passes 4 down to 0 here, and -1 to hide.
            TimerObj.renderer.material.mainTexture = TimeTex[index];
            TimerObj.SetActive(true);
        }  
    }
}
