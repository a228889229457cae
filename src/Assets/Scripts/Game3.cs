/*
 * A five-round listening quiz that starts once an image target is tracked. Each round plays an
 * intro clip in the chosen language, or no audio when soundType is 2, then a randomly chosen item
 * clip, then gives the player five seconds to tap an object on layer 15. TweenObject starts a clip
 * and stores a tag, ControlTween polls each frame until the clip stops, and TweenComplate uses the
 * tag to chain "gbegin", then "gxuanze", then the countdown. A tap on the object named like the
 * chosen clip wins the round; any other hit or a timeout loses it. GameState (0 idle, 1 playing, 2
 * round over, 3 all over) decides which buttons OnGUI draws.
 */
using UnityEngine;
using System;

public class Game3 : MonoBehaviour,ControlImageTargetIn {
	public GUIStyle guiStyle;
	/// <summary>
	/// Parallel to GameAudioCN: each index must hold the same item in both arrays, because the
	/// answer name is always read from this array even when the CN clip plays; RandomIndex assumes
	/// 12 entries.
	/// </summary>
	public AudioSource[] GameAudioEN=new AudioSource[12];
	public AudioSource[] GameAudioCN=new AudioSource[12];
	/// <summary>
	/// Index 0 is the intro for soundType 0 and index 1 is the intro for soundType 1.
	/// </summary>
	public AudioSource[] ascc=new AudioSource[2];
	public AudioSource[] asef=new AudioSource[4];
	string AutoSelect=string.Empty;
	string CutsomSelect=string.Empty;
	int RoundNum;
	const int RoundMax=5;
	int[] JuResults=new int[RoundMax];//0胜1负
	bool IsEvent=true;
	bool IsPause;
	int GameState;/*0 未开始游戏	1游戏中	2一局结束	3全部结束*/
	bool IsTouchDown;
	const int GameLayer=15;
	bool MultiPoint;
	bool IsGameIng;
    bool TweenIng;
	AudioSource TweenAs;
	string TweenArgs=string.Empty;
	int LastAudioIndex=-1;//最后一个声音不能和下一个重复
	int TweenDelay;
	bool ShowGUI;
	string ShowGUIText=string.Empty;
	float TimeingStep;
	float TimeingTime;
	float TimeingTimes;
	bool IsTimeIng;
	/// <summary>
	/// Holds the 11 indices other than LastAudioIndex.
	/// </summary>
	int[] TempForRandom=new int[11];
	// Use this for initialization
	void Start () {
		guiStyle.fontSize=22;
		guiStyle.normal.textColor=Color.red;
	}
	
	// Update is called once per frame
	void Update () {
		if(IsGameIng && GameState!=0){
			TechControl();
			ControlTween();
		}
	}

	/// <summary>
	/// A later call replaces a pending tag, so only the last started clip's tag reaches
	/// TweenComplate.
	/// </summary>
	public void TweenObject(AudioSource ass, string args){
		TweenAs=ass;
		TweenAs.Play();
		TweenIng =true;
		TweenArgs=args;
	}

	void ControlTween(){
		if(TweenIng ){
			if(!TweenAs.isPlaying){
				TweenIng=false;
				string sendargs=string.Empty;
				sendargs=TweenArgs;
				// The tag is cleared before the callback because TweenComplate may start another
				// clip and store a new tag.
				TweenArgs=string.Empty;
				TweenComplate(sendargs);
			}
		}
	}
	//声音播放结束后，状态回调到MonoControl的函数
	#region TweenComplateF
	public void StartInit(){
		Debug.Log("Game3");
	}

	public void BeginGame(){
		RoundNum=0;
		// Any soundType other than 0, 1 or 2 plays nothing and never reaches "gbegin".
		if(ControlGloble.soundType !=2){
			if(ControlGloble.soundType ==0){
				TweenObject(ascc[0],"gbegin");
			}else if(ControlGloble.soundType ==1){
				TweenObject(ascc[1],"gbegin");
			}
		}else{
			TweenComplate("gbegin");
		}
	}

	public void TweenComplate(string args ){
		if(args=="gbegin"){//开始游戏后的按序播放声音
			int index=RandomIndex();
			AutoSelect=GameAudioEN[index].gameObject.name;
			if(ControlGloble.soundType ==0){
				TweenObject(GameAudioCN[index],"gxuanze");
			}else if(ControlGloble.soundType ==1){
				TweenObject(GameAudioEN[index],"gxuanze");
			}else{
				TweenComplate("gxuanze");
			}
		}else if(args=="gxuanze"){//播放选择声音后，开始5秒钟倒计时
			// One-second ticks for five seconds.
			TimeIng(1,5);
		}else if(args=="gxuanzejieshu"){//超时未选择，按失败显示信息框，进入下一小局
			ShowJuResult(1);
		}
	}

	/// <summary>
	/// Also advances the round: RoundNum rises each time a countdown starts. With (1,5), ticks land
	/// at 1 to 5 seconds, and on the fifth TimeingTimes equals 5, is no longer below it, and the
	/// round times out.
	/// </summary>
	public void TimeIng(float step,float time){
		TimeingStep=step;
		TimeingTime=time;
		TimeingTimes=0;
		IsTimeIng=true;
		RoundNum++;
		Invoke("TimeIngs",step);
	}
	public void TimeIngs(){
		// The flag lets a tap or OnGameOver stop the chain even if a tick is still scheduled.
		if(IsTimeIng){ 
			TimeingTimes+=TimeingStep;
			if(TimeingTimes<TimeingTime){ 
				Invoke("TimeIngs",TimeingStep);
			}else{ 
				IsTimeIng=false;
				TweenComplate("gxuanzejieshu");
			}
		}
	}

	public int RandomIndex(){
		if(LastAudioIndex==-1){
			// First pick may be any of the 12 clips.
			LastAudioIndex=UnityEngine.Random.Range(0,12);
		}else{
			int logi=0;
			// If the last index was 4, TempForRandom holds 0-3 and 5-11, and Range(0,11) picks one
			// of them, so a clip never plays twice in a row.
			for(int i=0;i<12;i++){
				if(i!=LastAudioIndex){
					TempForRandom[logi]=i;
					logi++;
				}
			}
			LastAudioIndex=TempForRandom[UnityEngine.Random.Range(0,11)];
		}
		return LastAudioIndex;
	}

	/// <summary>
	/// 重新开始游戏，不播放其它声音
	/// </summary>
	public void ReBeginGame(){
		// Unlike BeginGame, RoundNum is not reset, so the round count carries on.
		if(ControlGloble.soundType !=2){
			if(ControlGloble.soundType ==0){
				TweenObject(ascc[0],"gbegin");
			}else if(ControlGloble.soundType ==1){
				TweenObject(ascc[1],"gbegin");
			}
		}else{
			TweenComplate("gbegin");
		}
	}
	#endregion
	void TouchDown(){
		if(IsTimeIng){
			IsTouchDown=true;
			Ray ray=ControlGloble.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
			RaycastHit hit;
			// The mask 1<<15 limits the ray to layer 15.
			if(Physics.Raycast(ray,out hit,float.PositiveInfinity, 1<<GameLayer)){//只检测第15层
				IsTimeIng=false;
				// Stops the pending tick so a timeout cannot also report a loss for this round.
				CancelInvoke("TimeIngs");
				CutsomSelect=hit.collider.gameObject.name;
				if(CutsomSelect==AutoSelect){//答题正确，结果声音
					ShowJuResult(0);
				}else{//答题错误，结果声音
					ShowJuResult(1);
				}
			}
		}
	}

	void ShowJuResult(int result){
		// Example: RoundNum 3 stores into JuResults[2] and sets GameState 2; RoundNum 5 stores
		// into JuResults[4] and sets GameState 3.
		if(RoundNum<=RoundMax){//进入下一局
			if(result ==0){
				ShowMessageBox(2f,"win");
			}else if(result ==1){
				ShowMessageBox(2f,"lose");
			}
			JuResults[RoundNum-1]=result;
			GameState=RoundNum<RoundMax?2:3;
		}else{//最后显示积分界面
			GameState=3;
		}
	}

	/// <summary>
	/// The label is hidden again after time seconds.
	/// </summary>
	void ShowMessageBox(float time ,string text){
		ShowGUI=true;
		ShowGUIText=text;
		Invoke("CloseShowMessageBox",time);
	}

	void CloseShowMessageBox(){
		ShowGUI=false;
	}

	void TouchUp(){
		IsTouchDown=false;
	}
	void TechControlForWin(){
		if(!IsEvent){
			return;
		}
		if(Input.GetMouseButtonDown(0)){
			if(ControlGloble.GuiRectTest(ControlGloble.InputPosition())){
				return;
			}
			TouchDown();
		}
		if(Input.GetMouseButtonUp(0)){
			if(ControlGloble.GuiRectTest(ControlGloble.InputPosition())){
				return;
			}
			TouchUp();
		}
	}
	void TechControl(){
		if(!IsEvent){
			return;
		}
		// Only the first touch is read, and touches over GUI rectangles are ignored so button
		// presses do not count as answers.
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Began){
				if(ControlGloble.GuiRectTest(ControlGloble.InputPosition())){
					return;
				}
				TouchDown();
			}
			if(Input.GetTouch(0).phase == TouchPhase.Ended){
				if(ControlGloble.GuiRectTest(ControlGloble.InputPosition())){
					return;
				}
				TouchUp();
			}
		}
	}
	void DoubleTouchControl(){
		if(Input.touchCount==2){
			if(!MultiPoint){
				MultiPoint=true;
			}
		}else{
			if(MultiPoint){
				MultiPoint=false;
			}
		}
	}
	
	public void OnTrackingFound(){
		IsGameIng=true;
		GameState=0;
	}
	
	public void OnTrackingLost(){
		
	}
	public void OnGameOver(){
		IsGameIng=false;
		IsTimeIng=false;
	}
	void OnGUI(){
		if(IsGameIng){
			GUI.Label(new Rect(50,150,50,20),RoundMax.ToString()+" :",guiStyle);
			GUI.Label(new Rect(110,150,100,20),RoundNum.ToString(),guiStyle);
		}
		if(ShowGUI){
			GUI.Label(new Rect(50,200,50,20),ShowGUIText,guiStyle);
		}
		// Go and "play again" reset the round count through BeginGame; "next round" keeps it
		// through ReBeginGame.
		if(GameState==0 && IsGameIng){
			if(GUI.Button(new Rect(250,400,150,150),"Back")){
			   	ControlGloble.GameOver();
			}
			if(GUI.Button(new Rect(450,400,150,150),"Go")){
				GameState=1;
				BeginGame();				
			}
		}
		if(GameState==2 && IsGameIng){
			if(GUI.Button(new Rect(250,400,150,150),"退出")){
			   	ControlGloble.GameOver();
			}
			if(GUI.Button(new Rect(450,400,150,150),"下一局")){
				GameState=1;
				ReBeginGame();					
			}
		}
		if(GameState==3 && IsGameIng){
			if(GUI.Button(new Rect(250,400,150,150),"退出")){
				ControlGloble.GameOver();
			}
			if(GUI.Button(new Rect(450,400,150,150),"再来一局")){
				GameState=1;
				BeginGame();					
			}
		}
	}
}
