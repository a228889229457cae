/*
 * Runs a five-round card-matching game: a voice clip names a target card, three boxes get cards
 * with the target in one random box, the boxes turn, and the player has a countdown to tap the
 * matching box. Control passes along Invoke delays sized to audio clip lengths and iTween
 * completion callbacks: BeginGame, TweenBeginGame, ShowKaPai, TweenTimeIng and Timeings, then
 * UserSelectResault or TimeOver. Those schedule ReBeginGame for the next round, or ToScoring after
 * the fifth. Round picks which of the five Quan circles records each result. IsTiming is the
 * shared flag that opens and closes the window in which taps count.
 */
using UnityEngine;

public class G1Control : MonoBehaviour ,GControl{
	public AudioClip[] AudRight=new AudioClip[10];
	public AudioClip[] AudWorng=new AudioClip[10];
	public AudioClip[] AudRightCn=new AudioClip[10];
	public AudioClip[] AudWorngCn=new AudioClip[10];
	public AudioClip[] AudCN=new AudioClip[10];
	public AudioClip[] AudEN=new AudioClip[10];
	public AudioClip[] AudKpCN=new AudioClip[10];
	public AudioClip[] AudKpEN=new AudioClip[10];
	public AudioClip RightEf;
	public AudioClip WorngEf;
	public AudioClip AudTimeing;
	public Texture2D[] ResaultTex=new Texture2D[2];
	public Texture2D[] KpImage=new Texture2D[10];
	
	
	public GameObject[] Quan=new GameObject[5];
	public Texture2D[] QuanRW=new Texture2D[2];
	public GameObject Resault;
	public GameObject[] Box=new GameObject[3];
	/// <summary>
	/// Two rotations filled in Start: ShowKaPai turns the boxes to BoxR[0] to show the cards, and
	/// ReBeginGame and ResetGame return them to BoxR[1].
	/// </summary>
	private Vector3[] BoxR=new Vector3[2];
	public GameObject TimerObj;
	public GameObject BoxMask;
	private int SelecttIndex=-1;//随机生成的卡牌 
	private int UseSelectIndex=-1;//用户选择的卡牌
	private int Round;
	private int GameType;
	private bool IsTiming;
	private int TimeIngMax=5;
	private int TimeIngIndex;//计时
	public Texture2D[] TimeTex=new Texture2D[5];	
	private bool IsTween;//动画时等待
	public ControlScoring csi;
	private AudioSource AudSoe;
	private AudioSource AudSoe1;
	private GameObject Bg;
	private GameObject Menu;
	private UIEventControl uiec;
	void Start () {
		uiec=this.GetComponent<UIEventControl>();
		// Taps reach this class only through these UIEventControl handlers on the same GameObject,
		// so TouchDown is the single entry point for input.
		uiec.TouchDown+=new UIEventControl.TouchDownEvent(TouchDown);
		uiec.TouchUp+=new UIEventControl.TouchUpEvent(TouchUp);
		Bg=GameObject.Find("Bg");
		Menu=GameObject.Find("Menu");
		// The main camera must carry at least two AudioSources: the first plays voice lines and
		// the second plays the right or wrong effect, so both can sound together.
		AudioSource[] aud=Camera.mainCamera.gameObject.GetComponents<AudioSource>();
		AudSoe=aud[0];
		AudSoe1=aud[1];
		BoxR[0]=new Vector3(90f,180f,0f);
		BoxR[1]=new Vector3(90f,0f,0f);
		Round=0;
	}
	
	void Update () {
		if(IsTiming){
		}
	}
	/*
	 * 游戏开始
	 * */
	public void BeginGame(){
		try{
		
			
			Camera.mainCamera.gameObject.transform.position=new Vector3(0f,Camera.mainCamera.gameObject.transform.position.y,Camera.mainCamera.gameObject.transform.position.z);
			Bg.transform.position=new Vector3(0f,Bg.transform.position.y,Bg.transform.position.z);
		
		// Clears the circles, result sign, selection mask and timer before the intro clip plays.
		SetQuan(-1,0);
		SetResault(-1);
		SetBoxMask(-1);
		UseSelectIndex=-1;
		IsTiming=false;
		SetTimerImage(-1);	
		Round=0;
		GameType=0;
			if(UIEventControl.ENCN==0){
				AudSoe.PlayOneShot(AudCN[0]);
			}else{
				AudSoe.PlayOneShot(AudEN[0]);
			}
			// TweenBeginGame waits for the intro clip's length, so the card prompt starts only
			// after the intro ends.
			Invoke("TweenBeginGame",(UIEventControl.ENCN==0?AudCN[0]:AudEN[0]).length);
			IsTween=true;
		}catch(System.Exception){
			
		}
	}
	/// <summary>
	/// Counts the circles whose marker texture is named "0" and turns that count into stars, then
	/// moves the view to the scoring panel.
	/// </summary>
	public void ToScoring(){
		int count=0;
		csi.JiFenReset();
		for(int i=0;i<Quan.Length;i++){//查询失败的个数
			if(Quan[i].transform.GetChild(0).gameObject.renderer.material.mainTexture.name=="0"){
				count++;
			}
		}
		// Count 1 or 2 gives one star, 3 or 4 gives two, 5 gives three, and 0 gives none.
		if(count<=2&&count>0){
			csi.SetStar(1);
		}else if(count<=4&&count>2){
			csi.SetStar(2);
		}else	if(count==5){
			csi.SetStar(3);
		}else{
			csi.SetStar(0);
		}
		//进入分数统计页面
		Camera.mainCamera.gameObject.transform.position=new Vector3(5000f,Camera.mainCamera.gameObject.transform.position.y,Camera.mainCamera.gameObject.transform.position.z);
		Menu.transform.position=new Vector3(5000f,Menu.transform.position.y,Menu.transform.position.z);
		Bg.transform.position=new Vector3(5000f,Bg.transform.position.y,Bg.transform.position.z);
		SetQuan(-1,0);
		SetResault(-1);
		SetTimerImage(-1);
		SetBoxMask(-1);
	}
	//新的开始
	public void NewResetGame(){
		for(int i=0;i<Box.Length;i++){
			iTween.stop(Box[i]);
		}
		AudSoe.Stop();
		CancelInvoke();
		ResetGame();
	}
	//重来一次
	public void ResetGame(){
		for(int i=0;i<Box.Length;i++){
			Box[i].transform.rotation=Quaternion.Euler(BoxR[1]);
		}
		Camera.mainCamera.gameObject.transform.position=new Vector3(0f,Camera.mainCamera.gameObject.transform.position.y,Camera.mainCamera.gameObject.transform.position.z);
		Menu.transform.position=new Vector3(0f,Menu.transform.position.y,Menu.transform.position.z);
		Bg.transform.position=new Vector3(0f,Bg.transform.position.y,Bg.transform.position.z);
		BeginGame();
	}
	/*
	 * 重新游戏
	 * */
	public void ReBeginGame(){
		IsTween=true;
		for(int i=0;i<Box.Length;i++){
			if(i==Box.Length-1){
				// Only the last box passes a completion callback, so TweenReBeginGame runs once,
				// when the last turn ends.
				iTween.rotateTo(Box[i],1f,0f,BoxR[1],iTween.EasingType.linear,"TweenReBeginGame",string.Empty,this.gameObject);
			}else{
				iTween.rotateTo(Box[i],1f,0f,BoxR[1],iTween.EasingType.linear);
			}
		}
		
		SetResault(-1);
		SetTimerImage(-1);
		SetBoxMask(-1);
		
	}
	/// <summary>
	/// Does not call TimeIng.Random2Start again, so Random2Index keeps drawing from what
	/// TweenBeginGame set up at game start.
	/// </summary>
	private void TweenReBeginGame(){
		
		UseSelectIndex=-1;
		SelecttIndex=TimeIng.Random2Index();
		// An ENCN value other than 0 or 1 plays no clip and never schedules ShowKaPai, so the
		// round stops here.
		if(UIEventControl.ENCN==0){
			AudSoe.PlayOneShot(AudKpCN[SelecttIndex]);
			Invoke("ShowKaPai",AudKpCN[SelecttIndex].length);
		}else if(UIEventControl.ENCN==1){
			AudSoe.PlayOneShot(AudKpEN[SelecttIndex]);
			Invoke("ShowKaPai",AudKpEN[SelecttIndex].length);
		}

		IsTween=true;
	}
	private void TweenBeginGame(){
		
		TimeIng.Random2Start(0,10);
		SelecttIndex=TimeIng.Random2Index();
		if(UIEventControl.ENCN==0){
			AudSoe.PlayOneShot(AudKpCN[SelecttIndex]);
			Invoke("ShowKaPai",AudKpCN[SelecttIndex].length);
		}else if(UIEventControl.ENCN==1){
			AudSoe.PlayOneShot(AudKpEN[SelecttIndex]);
			Invoke("ShowKaPai",AudKpEN[SelecttIndex].length);
		}
		IsTween=true;
	}

	/*
	 * 开始游戏 随机生成9个与目标相反的图片
	 **/	
	private void ShowKaPai(){
		// Example: if index is 1, box 1 gets SelecttIndex and boxes 0 and 2 get indexs[0] and
		// indexs[1], so only two of the returned numbers are used.
		int index=Random.Range(0,3);//获取目标
		int kaindex=0;
		int[] indexs=TimeIng.RandomIndexs1(10,SelecttIndex);//生成9个随机数
		for(int i=0;i<Box.Length;i++){
			if(i==index){
				SetBoxImage(i,SelecttIndex);
			}else{
				SetBoxImage(i,indexs[kaindex]);
				kaindex++;
			}
		}
		//将目标显示出来
		IsTween=true;
		for(int i=0;i<Box.Length;i++){
			if(i==Box.Length-1){
				iTween.rotateTo(Box[i],1f,0f,BoxR[0],iTween.EasingType.linear,"TweenTimeIng",string.Empty,this.gameObject);
			}else{
				iTween.rotateTo(Box[i],1f,0f,BoxR[0],iTween.EasingType.linear);
			}
		}
	}
	/// <summary>
	/// Opens the tap window and runs the first countdown step at once, not after one second.
	/// </summary>
	private void TweenTimeIng(){
		TimeIngIndex=0;
		IsTiming=true;
		IsTween=false;
		Timeings();
		
	}
	/// <summary>
	/// Trace with TimeIngMax 5: calls at index 0 to 4 show TimeTex[4] down to TimeTex[0], index 5
	/// passes -1 and hides the timer, and index 6, about six seconds in, calls TimeOver.
	/// </summary>
	private void Timeings(){
		if(TimeIngIndex<=TimeIngMax){
			// Once a tap clears IsTiming, no further step is scheduled and the chain ends.
			if(IsTiming){
				Invoke("Timeings",1f);		
				SetTimerImage(TimeIngMax-1-TimeIngIndex);
			}
		}else{
			TimeOver();
		}	
		TimeIngIndex++;
		
	}
	/*
	 * 计时结束 超过时间直接错误
	 **/ 
	private  void TimeOver(){
		IsTiming=false;
		// Round counts from 0, so Round 4 is the fifth round, which leads to scoring instead of
		// another round.
		if(Round>=4){
			int index=Random.Range(0,AudWorng.Length);
			AudioClip aud;
			if(UIEventControl.ENCN==0){//chinese
				aud=AudWorngCn[index];
			}else{//english
				aud=AudWorng[index];
			}
			Invoke("ToScoring",aud.length);
			AudSoe.PlayOneShot(aud);
			AudSoe1.PlayOneShot(WorngEf);
			SetResault(1);
			SetQuan(Round,2);
			IsTween=true;
		}else{
			int index=Random.Range(0,AudWorng.Length);
			AudioClip aud;
			if(UIEventControl.ENCN==0){//chinese
				aud=AudWorngCn[index];
			}else{//english
				aud=AudWorng[index];
			}
			Invoke("ReBeginGame",aud.length);
			
			AudSoe.PlayOneShot(aud);
			AudSoe1.PlayOneShot(WorngEf);
			SetResault(1);
			SetQuan(Round,2);	
			IsTween=true;
		}
		// Round advances only after this round's circle has been marked.
		Round++;
	}
	/*
	 * 用户选择结果处理
	 **/
	private void UserSelectResault(int index){
		
		// Taps while cards turn, clips play or after an answer do nothing, because IsTiming is
		// true only between TweenTimeIng and the answer or timeout.
		if(IsTiming){
			
			// The card on a box is read back by parsing its texture name as an integer, so this
			// test holds only if the KpImage texture names are numbers matching their indices.
			int kap=System.Convert.ToInt32(Box[index].renderer.material.mainTexture.name);
			AudioClip aud;
			if(kap==SelecttIndex){//选择正确
				int audindex=Random.Range(0,AudWorng.Length);
				if(UIEventControl.ENCN==0){//chinese
					aud=AudRightCn[audindex];
				}else{//english
					aud=AudRight[audindex];
				}
				AudSoe.PlayOneShot(aud);
				AudSoe1.PlayOneShot(RightEf);
				SetResault(0);
				SetQuan(Round,1);
				SetBoxMask(index);
			}else{//选择错误
				int audindex=Random.Range(0,AudWorng.Length);
				if(UIEventControl.ENCN==0){//chinese
					aud=AudWorngCn[audindex];
				}else{//english
					aud=AudWorng[audindex];
				}
				AudSoe.PlayOneShot(aud);
				AudSoe1.PlayOneShot(WorngEf);
				SetResault(1);
				SetQuan(Round,2);	
				
				SetBoxMask(index);
			}
			// Stopping Timeings and clearing IsTiming before the next step stops a second tap or
			// TimeOver from scoring this round again.
			if(Round>=4){
				CancelInvoke("Timeings");
				IsTiming=false;
				Invoke("ToScoring",aud.length);
				IsTween=true;
			}else{
				CancelInvoke("Timeings");
				IsTiming=false;
				Invoke("ReBeginGame",aud.length);
				IsTween=true;
			}
			Round++;
		}
	}
	
	private void iTweenComplate(string args){
	}
	/// <summary>
	/// Handles taps by the object's name: Box1 to Box3 map to boxes 0 to 2. The close and ToG
	/// buttons write a scene name under "SenceName" and load the "Tweens" scene.
	/// </summary>
	public  void TouchDown(GameObject gob){
		string name=gob.name;
		switch(name){
			case "Box1":
				UserSelectResault(0);
				break;
			case "Box2":
				UserSelectResault(1);
				break;
			case "Box3":
				UserSelectResault(2);
				break;
			case "Close":
					PlayerPrefs.SetString("SenceName","EnCard");
					Application.LoadLevel("Tweens");
					break;
			case "Reset":
					NewResetGame();					
					break;
			case "Miusic":
					break;
			case "JiFClose":
					PlayerPrefs.SetString("SenceName","EnCard");
					Application.LoadLevel("Tweens");
					
					break;
			case "JiFReset":
					ResetGame();
					break;
			case "BinClose":
					PlayerPrefs.SetString("SenceName","EnCard");
					Application.LoadLevel("Tweens");
					break;
			case "BinOk":
					BeginGame();
					break;
			case "ToG2":
					PlayerPrefs.SetString("SenceName","G2");
					Application.LoadLevel("Tweens");
					break;
			case "ToG3":
					PlayerPrefs.SetString("SenceName","G3");
					Application.LoadLevel("Tweens");
					break;
		}
	}
	
	public void TouchUp(GameObject gob){
		string name=gob.name;
	}
	//设置5个圆圈
	private void SetQuan(int index,int type){
		if(index==-1){//重置
			for(int i=0;i<Quan.Length;i++){
				Quan[i].transform.GetChild(0).gameObject.SetActive(false);
			}
		}else{
			if(type==0){
				Quan[index].transform.GetChild(0).gameObject.SetActive(false);
			}else if(type==1){
				Quan[index].transform.GetChild(0).gameObject.SetActive(true);
				Quan[index].transform.GetChild(0).gameObject.renderer.material.mainTexture=QuanRW[0];
			}else if(type==2){
				Quan[index].transform.GetChild(0).gameObject.SetActive(true);
				Quan[index].transform.GetChild(0).gameObject.renderer.material.mainTexture=QuanRW[1];
			}
		}
		
	}
	
	//设置盒子
	private void SetBoxImage(int gobindex,int imgindex){
		// Both the box and its first child take the card texture, and UserSelectResault later
		// reads the box's own texture name.
		Box[gobindex].renderer.material.mainTexture=KpImage[imgindex];
		Box[gobindex].transform.GetChild(0).renderer.material.mainTexture=KpImage[imgindex];
	}
	//设置结果
	private void SetResault(int type){
		if(type==-1){
			Resault.SetActive(false);
		}else{
			Resault.SetActive(true);
			Resault.renderer.material.mainTexture=ResaultTex[type];
		}
		
	}
	private void SetTimerImage(int index){
		if(index==-1){
			TimerObj.SetActive(false);
		}else{		
			// Index must fall within TimeTex; Timeings sends 4 down to 0.
			TimerObj.renderer.material.mainTexture=TimeTex[index];
			TimerObj.SetActive(true);
		}
	}
	private void SetBoxMask(int index){//选中
		if(index==-1){
			BoxMask.SetActive(false);
		}else{
			BoxMask.SetActive(true);
			// Only x follows the chosen box; the mask keeps its own y and z.
			BoxMask.transform.position=new Vector3(Box[index].transform.position.x,BoxMask.transform.position.y,BoxMask.transform.position.z);
		}
	}
}
