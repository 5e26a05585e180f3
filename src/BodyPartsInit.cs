/*
 * Runs a sequence of rounds read from a JSON text resource. InitScene parses the resource, hides
 * each scene object found under a part key's name, then starts the first round through AddObject.
 * Each round is a '|'-separated list of part keys. PlaceObject either reveals a background target
 * with a fade and schedules the next round after 0.8 s, or spawns a configured part prefab at the
 * matching reference point. currentItemCount and jobCnt advance together, so rounds run in list
 * order, and OnEnd fires with this GameObject once all rounds are used.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON_New;

public class BodyPartsInit : MonoBehaviour
{

	public GameObject bodyPart_Prefab;
	public GameObject partPanel;
	/// <summary>
	/// Spawn points indexed by a part's position within its round, so this needs at least as many
	/// entries as the longest round.
	/// </summary>
	public Transform[] refPoint;
	public int PlayCnt;//播放
	public int cnt;
	
	public GameObject giftControlObj;

	public string soundPathFolder;
	private int currentItemCount;
	public List<Sprite> spriteGroup1 = new List<Sprite>();
	private GameObject partObj;
	public string configDataName = string.Empty;
	private int itemNum;
	private Dictionary<string,object> item;
	
	private List<object> groupItem;
	private string groupItemContent;

	private int jobCnt ;

	/// <summary>
	/// Scene objects found by part key in InitScene. PlaceObject indexes this with each part's
	/// "target" value, so a target with no found object throws KeyNotFoundException.
	/// </summary>
	private Dictionary<string,GameObject> bgTargetObjs;
	
	private string configData;

    private AudioClip gameStartSound;
	private AudioClip gameEndSound;
	
	

	public event EventHandler OnEnd;
	public delegate void EventHandler (GameObject e); 
	
	public void InitScene(){

		// ToString on a loaded TextAsset yields its text. configDataName is a path under a
		// Resources folder, without extension.
		configData = Resources.Load(configDataName).ToString();
		Dictionary<string,object> finalDic = Json.Deserialize(configData) as Dictionary<string,object>;

		// "group1" holds one string per round and "parts" maps each part key to its settings
		// object. itemNum is therefore the number of rounds.
		groupItem = finalDic["group1"] as List<object>;
		item = finalDic["parts"] as Dictionary<string,object>;
		itemNum = groupItem.Count;
		Debug.Log("对象个数:"+itemNum);
	
		bgTargetObjs = new Dictionary<string,GameObject>();

		int tmpCnt = 0;
		foreach(string key in item.Keys)
		{				
			// GameObject.Find only sees active objects, so these targets must start active. Each
			// one is stored, then hidden until a round reveals it.
			GameObject targetObj = GameObject.Find(key);
			if(targetObj)
			{
				Debug.Log(key);		
				bgTargetObjs.Add(key,targetObj);
				targetObj.SetActive(false);
							
					
			}
			else
			{
				Debug.Log("!!-- 没有找到 "+key+" 物件--!!");
			}
						
			tmpCnt++;
		}

		AddObject();
    }

    public void AddObject()
    {
		
		// Rounds run until currentItemCount reaches itemNum. The call after that raises OnEnd
		// instead of placing anything.
		if(currentItemCount < itemNum){

			groupItemContent = groupItem[jobCnt].ToString();
			
			// An empty round string places nothing: it still counts, and the next round follows at once.
			if(groupItemContent != string.Empty)
			{
				
				// Example: "head|hand" gives PlayCnt 2, placing head at refPoint[0] and hand at
				// refPoint[1].
				string[] item_Array = groupItemContent.Split("|"[0]);
				
				PlayCnt  = item_Array.Length;//取得对应几项
				
				for(int i = 0 ;i < PlayCnt ; i++)
				{
					Debug.Log("groupItemContent_Item:"+item_Array[i]);
					PlaceObject(item_Array[i],i);
				}
			}
			else
			{
				Invoke("AddObject",0f);
			}
			
			// Both counters advance after the zero-delay Invoke is scheduled, so that call already
			// reads the next round. A non-empty round schedules nothing here and waits for a
			// background part's Invoke or an outside call.
			currentItemCount++;
			jobCnt++;
			
		}
		else
		{
			Debug.Log("Game Over");
			
			if (OnEnd != null)
			{
				OnEnd (gameObject);
			}
		}
	}
	
	
	private void PlaceObject(string target, int pos)
	{
		
		// target must be a key in "parts". An isBg value of "1" marks a background reveal, and any
		// other value a spawned part.
		Dictionary<string,object> obj_Item = item[target] as Dictionary<string,object>;
		string isBg = obj_Item["isBg"].ToString();
		string targetMatchName = obj_Item["target"].ToString();
		Debug.Log("targetMatchName:"+targetMatchName);
			
		if(isBg == "1")
		{			
			
			string Disable_ParmsStr = obj_Item["Disable_Parts"].ToString();
			if(Disable_ParmsStr != string.Empty)
			{
				// Each listed name goes through GameObject.Find, so it must be an active scene
				// object at this moment.
				string[] Disable_Parms_Array = Disable_ParmsStr.Split("|"[0]);
				for(int i = 0 ; i < Disable_Parms_Array.Length ; i++)
				{						
					GameObject disableObject = GameObject.Find(Disable_Parms_Array[i]);
					disableObject.SetActive(false);
				}
			}

			bgTargetObjs[targetMatchName].SetActive(true);
			
			bgTargetObjs[targetMatchName].GetComponent<FadeChangeControlForSprite>().FadeIn();
						
			// The next round is placed 0.8 s after the fade-in starts.
			Invoke("AddObject",0.8f);

		}
		else
		{
			// textOffset is a two-number list [x, y]. The offsets and both scales are parsed from
			// their string form.
			List<object> tmp_textOffset = obj_Item["textOffset"] as List<object>;
			float tmp_textOffset_x = float.Parse (tmp_textOffset[0].ToString());
			float tmp_textOffset_y = float.Parse (tmp_textOffset[1].ToString());
			float tmp_initScale = float.Parse(obj_Item["initScale"].ToString());
			float tmp_textScale = float.Parse(obj_Item["textScale"].ToString());
			string tmp_name = obj_Item["name"].ToString();
			string tmp_animation = obj_Item["animation"].ToString();
			string tmp_effectSound = obj_Item["effectSound"].ToString();
			string tmp_speak = obj_Item["speak"].ToString();

			// The display text key gets the OS language suffix, so each language needs its own
			// "text..." entry. en_text below always reads "text-en".
			string tmp_text = obj_Item["text" + GlobalVariable.GetOSLanguageSuffix()].ToString();
			
			bgTargetObjs[targetMatchName].SetActive(true);

			// The spawned part takes the world position of refPoint[pos] and this object's
			// rotation.
			partObj = Instantiate(bodyPart_Prefab, refPoint[pos].transform.position, transform.rotation) as GameObject;

			SelectPartControl selectPartControl = partObj.GetComponent<SelectPartControl> ();
			if (selectPartControl)
			{				
				Debug.Log("名字:"+tmp_text);
				
				selectPartControl.cn_text = tmp_text;
				selectPartControl.en_text = obj_Item ["text-en"].ToString ();
				selectPartControl.speakSound = Resources.Load(soundPathFolder + "/" + tmp_speak) as AudioClip; //获取解说音效
				// Setting name on the component renames the spawned GameObject. The same name is
				// the key used to find its sprite below.
				selectPartControl.name = tmp_name;//重命名对象名

				if(tmp_effectSound != string.Empty)//是否有导入特效音效
				{
					// Shared clips under EffectSounds are used first. The level's own folder is
					// tried only when the shared load returns nothing.
					AudioClip tmpEffectSound = Resources.Load("EffectSounds/" + tmp_effectSound) as AudioClip;
					if(tmpEffectSound)
					{    // 使用公用的音效效果
						selectPartControl.effectSound = tmpEffectSound;
					}
					else
					{ // 使用本地音效  soundPathFolder
						selectPartControl.effectSound = Resources.Load(soundPathFolder + "/" + tmp_effectSound) as AudioClip;
					}
					
				}
				
				
				// The sprite is matched by exact asset name against the part's name. With no
				// match, InitData is not called.
				Sprite img = spriteGroup1.Find(delegate(Sprite sp) {	
					return sp.name == tmp_name;
				});
				if(img)
                {
					selectPartControl.InitData(target,img,tmp_initScale,tmp_textOffset_x,tmp_textOffset_y,tmp_textScale);
				}
				
				selectPartControl.animationName = tmp_animation;
			} 			
			// Assigning the parent keeps the world position taken from refPoint.
			partObj.transform.parent = partPanel.transform;
 		}
	}

}
