/*
 * While the image target is tracked, Update reads the first touch, and a tap outside GUI
 * rectangles casts a ray against layer 15 and prints the name of the object hit. BeginGame only
 * resets the round counter, and losing tracking or game over stops input handling.
 */
using UnityEngine;
//声音与内容全部相关的游戏
public class GameBf : MonoBehaviour, ControlImageTargetIn {
	int RoundNum;
	const int RoundMax=5;
	bool IsEvent=true;
	int GameState;
	bool IsTouchDown;
	const int GameLayer=15;
	bool MultiPoint;
	bool IsGameIng;



	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(IsGameIng){
			TechControl();
		}
	}

	#region TweenComplateF
	public void StartInit(){
		Debug.Log("Game3");
	}

	public void BeginGame(){
		RoundNum=0;
	}

	public void ReBeginGame(){
	}
	#endregion
	void TouchDown(){
		// The IsEvent guard sits here rather than in TechControl, so taps are still read but
		// ignored when it is false.
		if(!IsEvent){
			return;
		}
		IsTouchDown=true;
		Ray ray=ControlGloble.mainCamera.ScreenPointToRay(ControlGloble.InputPosition());
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit,float.PositiveInfinity, 1<<GameLayer)){//只检测第15层
			print(hit.collider.gameObject.name);

		}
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
	}
	
	public void OnTrackingLost(){
		// Unlike Game3, losing the target stops input at once.
		IsGameIng=false;
	}
	public void OnGameOver(){
		IsGameIng=false;
	}

}
