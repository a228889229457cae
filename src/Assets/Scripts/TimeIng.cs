/*
 * Static random-index helpers share one history across all callers: a draw-without-replacement
 * pool, and pickers that avoid the previous result or a given index.
 */
using UnityEngine;

public class TimeIng : MonoBehaviour {
	static int LastRandomNum=-1;
	static int[] TempForRandom;
	static int LastRandomNum1=-1;
	static int[] TempForRandom1;
	// Use this for initialization
	void Start () {
		LastRandomNum=-1;
	}

	static System.Collections.Generic.List <int> InEle=new System.Collections.Generic.List<int>();//存放未选中的
	static System.Collections.Generic.List <int> OutEle=new System.Collections.Generic.List<int>();//已经被选中的
	/// <summary>
	/// Example (0,4) fills the pool with 0,1,2,3. Once every value is drawn, InEle is empty and
	/// Random2Index throws, so Random2Reset must be called first.
	/// </summary>
	public static void Random2Start(int min ,int max){//开始前以分配数据
		InEle.Clear();
		OutEle.Clear();
		for(int i=min;i<max;i++){
			InEle.Add(i);
		}
	}
	/// <summary>
	/// Drawn values return to the end of the pool, so pool order changes.
	/// </summary>
	public static void Random2Reset(){//重置随机
		for(int i=0;i<OutEle.Count;i++){
			InEle.Add(OutEle[i]);
		}
		OutEle.Clear();
	}
	public static int Random2Index(){
		int ir=UnityEngine.Random.Range(0,InEle.Count);
		int sv=InEle[ir];
		InEle.RemoveAt(ir);
		OutEle.Add(sv);
		return sv;
	}

	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Works like Game3.RandomIndex for any max; after the first call max must be at least 2.
	/// </summary>
	public static int RandomIndex(int max){
		if(LastRandomNum==-1){
			LastRandomNum=UnityEngine.Random.Range(0,max);
		}else{
			TempForRandom=new int[max-1];
			int logi=0;
			for(int i=0;i<max;i++){
				if(i!=LastRandomNum){
					TempForRandom[logi]=i;
					logi++;
				}
			}
			LastRandomNum=TempForRandom[UnityEngine.Random.Range(0,max-1)];
		}
		return LastRandomNum;
	}

	static System.Collections.Generic.List<int> temp=new System.Collections.Generic.List<int>();
	static int[] temp2=new int[2];
	//随机下两个不包含当前值的下标,count为下标数，cut 为要去除的下标
	public static int[] RandomIndexs1(int count,int cut){
		temp.Clear();
		for(int i=0;i<count;i++){
			temp.Add(i);
		}
		temp.Remove(cut);

		int r1=temp[UnityEngine.Random.Range(0,temp.Count)];
		temp.Remove(r1);
		int r2= temp[UnityEngine.Random.Range(0,temp.Count)];
		temp.Clear();
		temp2[0]=r1;
		temp2[1]=r2;
		temp.Clear();
		return temp2;
	}


	//随机下标，不包含当前下标，cut为当前下标
	public static int RandomIndex1(int max,int cut){
		// Draws from max-1 values and shifts those at or above cut up by one; with max 5 and cut
		// 2, draws 0-3 become 0,1,3,4.
		if(LastRandomNum1==-1){
			LastRandomNum1=UnityEngine.Random.Range(0,max-1);
			if(LastRandomNum1>=cut){
				LastRandomNum1++;
			}
		}else{
			// Later picks exclude both the previous result and cut, or only one index when they
			// are equal.
			if(LastRandomNum1!=cut){
				TempForRandom1=new int[max-2];
				int logi=0;
				for(int i=0;i<max;i++){
					if(i!=LastRandomNum1 && i !=cut){
						TempForRandom1[logi]=i;
						logi++;
					}
				}
				LastRandomNum1=TempForRandom1[UnityEngine.Random.Range(0,max-2)];
			}else{//lastRandomnum1==cut
				TempForRandom1=new int[max-1];
				int logi=0;
				for(int i=0;i<max;i++){
					if(i!=LastRandomNum1 ){
						TempForRandom1[logi]=i;
						logi++;
					}
				}
				LastRandomNum1=TempForRandom1[UnityEngine.Random.Range(0,max-1)];
			}

		}
		return LastRandomNum1;
	}
}
