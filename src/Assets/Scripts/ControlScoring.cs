/*
 * Drives the score panel. JiFenReset hides the two buttons and shrinks the main panel and the
 * three stars to zero, and SetStar then lights the first N stars and plays a chained scale-in. The
 * GobMain tween's completion calls MainComplate, which starts the MainQaun spin in Update and
 * scales the stars in one after another. The last star's completion calls StartComplate, which
 * shows the buttons. Start looks up the children by name, so it must run before JiFenReset or
 * SetStar.
 */
using UnityEngine;

public class ControlScoring : MonoBehaviour {
	public Texture2D[] StarTexOpen = new Texture2D[3];
	public Texture2D[] StarTexClose = new Texture2D[3];
	private GameObject[] Stars = new GameObject[3];
	private GameObject[] Buttons = new GameObject[2];
	private GameObject GobMain;
	private GameObject GobMainQuan;
	private bool IsRot;
	// Use this for initialization
	void Start () {
		IsRot=false;
		Stars[0]=this.transform.FindChild("Star1").gameObject;
		Stars[1]=this.transform.FindChild("Star2").gameObject;
		Stars[2]=this.transform.FindChild("Star3").gameObject;
		Buttons[0]=this.transform.FindChild("JiFClose").gameObject;
		Buttons[1]=this.transform.FindChild("JiFReset").gameObject;
		GobMain=this.transform.FindChild("Main").gameObject;
		GobMainQuan=this.transform.FindChild("MainQaun").gameObject;
		JiFenReset();
	}
	
	// Update is called once per frame
	void Update () {
		// Spins at 10 degrees per second around y, from MainComplate onward; JiFenReset does not
		// stop it.
		if(IsRot){
		GobMainQuan.transform.Rotate(new Vector3(0f,1f,0f),10f*Time.deltaTime);
		}
	}
	/*
	 * 设置星星状态
	 */
	public void SetStar(int index){
		// Example: SetStar(2) opens Star1 and Star2 and leaves Star3 closed; 0 closes all three
		// and 3 opens all three.
		if(index==0){
			for(int i=0;i<Stars.Length;i++){
				Stars[i].renderer.material.mainTexture=StarTexClose[i];
			}
		}else{
			for(int i=0;i<Stars.Length;i++){
				if((i+1)<=(index)){
					Stars[i].renderer.material.mainTexture=StarTexOpen[i];	
				}else{
					Stars[i].renderer.material.mainTexture=StarTexClose[i];
				}
			}
		}
		iTween.scaleTo(GobMain,0.2f,0f,99f,1f,96f,iTween.EasingType.easeInBack,"MainComplate","chushihua",this.gameObject);
		
	}
	private void MainComplate(){
		IsRot=true;
		// Star i is passed i*0.3f, which is 0, 0.3 and 0.6, so the stars appear in turn. Only the
		// third passes a callback, so the buttons appear after the last star.
		for(int i=0;i<Stars.Length;i++){
			if(i==0){
			iTween.scaleTo(Stars[i],0.3f,i*0.3f,16f,1f,14f,iTween.EasingType.easeInOutBack);
			}else if(i==1){
			iTween.scaleTo(Stars[i],0.3f,i*0.3f,18f,1f,16f,iTween.EasingType.easeInOutBack);
			}else{
			iTween.scaleTo(Stars[i],0.3f,i*0.3f,16f,1f,14f,iTween.EasingType.easeInOutBack,"StartComplate","chushihua",this.gameObject);
			}
		}
	}
	private void StartComplate(){
		for(int i=0;i<Buttons.Length;i++){
			Buttons[i].SetActive(true);
		}
	}
	//初始化得分窗口
	public void JiFenReset(){
		// Buttons stay hidden until StartComplate, so the player cannot close or restart before
		// the stars finish.
		for(int i=0;i<Buttons.Length;i++){
			Buttons[i].SetActive(false);
		}
		GobMain.transform.localScale=new Vector3(0f,0f,0f);
		for(int i=0;i<Stars.Length;i++){
			Stars[i].transform.localScale=new Vector3(0f,0f,0f);
		}
	}
}
