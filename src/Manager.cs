using UnityEngine;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using GameAnalyticsSDK;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_IPHONE
using UnityEngine.iOS;
#endif

[RequireComponent (typeof (AudioSource))]

public class Manager : MonoBehaviour
{
	public TextAsset[] lvl;
	public bool editMode;
	public Text levelNo;
	public GameObject faderObj;
	private SaveObj[] sObj;
	private List<SaveBlock> bObj = new List<SaveBlock>();
	private List<SaveObj> lObj = new List<SaveObj>();
	private JsonData dObj;
	private string editSelected = string.Empty;
	private GameData gD;
	public GameObject editPicker;
	private GameObject editG;
	private bool editing = false;
	private int editSizeX = 0;
	private int editSizeY = 0;
	private int editOffset = 0;
	private int layer = 0;
	private GameObject player;
	private Obj playerObj;
	private GameObject exit;
	private int gridSize = 15;
	private string[,,] grid = new string[15,15,4];
	private GameObject[,,] gridG = new GameObject[15,15,4];
	private Obj[,,] gridS = new Obj[15,15,4];
	private float moveTime = 0;
	public int sensorNo = 0;
	private bool finished = false;
	public GameObject tip01;
	public GameObject tip03;
	public GameObject tip05;
	public GameObject tip39;
	public GameObject finishedGame;
	public GameObject rateTip;
	public GameObject skip;
	public Text skipQty;
	private string touchArea = "none";
	public GameObject menu;
	public GameObject purchase;
	public GameObject cloud;
	public GameObject dust;
	private bool playSound;
	AudioSource[] aSources;

	private void Start()
	{
		gD = GameObject.Find("GameData").GetComponent<GameData>();
		SfxInit();
		lvlLoad();
		faderObj.SendMessage("Fade", false);
		int cL = gD.GetLevel();
		if(cL == 1){tip01.SetActive(true);}
		if(cL == 3){tip03.SetActive(true);}
		if(cL == 5){tip05.SetActive(true);}
		if(cL == 39){tip39.SetActive(true);}
		GameAnalytics.NewDesignEvent("Game Start", cL);
	}

	private void Update()
	{
		//EDITOR
		if(editMode)
		{
			//LAYER SELECTOR
			if(Input.GetKeyDown("`"))
			{
				layer = 0;
				GameObject t = GameObject.Find("LayerNo");
				Text tC = t.GetComponent<Text>();
				tC.text = layer.ToString();
			}
			if(Input.GetKeyDown("1"))
			{
				layer = 1;
				GameObject t = GameObject.Find("LayerNo");
				Text tC = t.GetComponent<Text>();
				tC.text = layer.ToString();
			}
			if(Input.GetKeyDown("2"))
			{
				layer = 2;
				GameObject t = GameObject.Find("LayerNo");
				Text tC = t.GetComponent<Text>();
				tC.text = layer.ToString();
			}
			if(Input.GetKeyDown("3"))
			{
				layer = 3;
				GameObject t = GameObject.Find("LayerNo");
				Text tC = t.GetComponent<Text>();
				tC.text = layer.ToString();
			}
			//OTHER
			if(Input.GetKeyDown("r") && editG)
			{
				float r = editG.transform.rotation.eulerAngles.y;
				r = r + 90;
				if(r == 360)
				{
					r = 0;
				}
				editG.transform.rotation = Quaternion.Euler(0, r, 0);
			}
			//UPDATE MOUSE LOCATION
			if(Input.GetMouseButtonDown(0))
			{
				Vector3 ms = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				double msX = System.Math.Round(ms.x);
				double msZ = System.Math.Round(ms.z);
				if(msX >= 0 && msX < gridSize - editOffset && msZ >= 0 && msZ < gridSize - editOffset && editSelected != string.Empty)
				{
					bool gridClear = true;
					for(int a = (int)msX; a < (int)msX + editSizeX; a++)
					{
						for(int b = (int)msZ; b < (int)msZ + editSizeY; b++)
						{
							if(grid[a,b,layer] != string.Empty)
							{
								gridClear = false;
							}
						}
					}					
					if(gridClear)
					{
						//ADD NEW OBJ
						editing = true;
						editG = Instantiate(Resources.Load(editSelected), new Vector3((int)msX, layer, (int)msZ), Quaternion.identity) as GameObject;
					}
				}
			}
			else if(Input.GetMouseButton(0))
			{
				//MOVE CURRENT OBJ
				if(editing)
				{
					//UPDATE MOUSE LOCATION
					Vector3 ms = Camera.main.ScreenToWorldPoint(Input.mousePosition);
					double msX = System.Math.Round(ms.x);
					double msZ = System.Math.Round(ms.z);
					if(msX >= 0 && msX < gridSize - editOffset && msZ >= 0 && msZ < gridSize - editOffset)
					{
						bool gridClear = true;
						for(int a = (int)msX; a < (int)msX + editSizeX; a++)
						{
							for(int b = (int)msZ; b < (int)msZ + editSizeY; b++)
							{
								if(grid[a,b,layer] != string.Empty)
								{
									gridClear = false;
								}
							}
						}
						if(gridClear)
						{
							editG.transform.position = new Vector3((int)msX, layer, (int)msZ);
						}
					}
				}
			}
			else if(Input.GetMouseButtonUp(0) && editing)
			{
				//UPDATE MOUSE LOCATION
				Vector3 ms = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				double msX = System.Math.Round(ms.x);
				double msZ = System.Math.Round(ms.z);
				if(msX >= 0 && msX < gridSize - editOffset && msZ >= 0 && msZ < gridSize - editOffset)
				{
					bool gridClear = true;
					for(int a = (int)msX; a < (int)msX + editSizeX; a++)
					{
						for(int b = (int)msZ; b < (int)msZ + editSizeY; b++)
						{
							if(grid[a,b,layer] != string.Empty)
							{
								gridClear = false;
							}
						}
					}
					if(gridClear)
					{
						//PLACE OBJ
						editG.transform.position = new Vector3((int)msX, layer, (int)msZ);
						editing = false;
						for(int a = (int)msX; a < (int)msX + editSizeX; a++)
						{
							for(int b = (int)msZ; b < (int)msZ + editSizeY; b++)
							{
								grid[a,b,layer] = editSelected;
								gridG[a,b,layer] = editG;
								gridS[a,b,layer] = editG.GetComponent<Obj>();
							}
						}
					}
					else
					{
						//DESTROY OBJ
						Destroy(editG);
						editing = false;
					}
				}
				else
				{
					//DESTROY OBJ
					Destroy(editG);
					editing = false;
				}
			}
			if(Input.GetMouseButtonDown(1))
			{
				Vector3 ms = Camera.main.ScreenToWorldPoint(Input.mousePosition);
				double msX = System.Math.Round(ms.x);
				double msZ = System.Math.Round(ms.z);
				if(msX >= 0 && msX < gridSize && msZ >= 0 && msZ < gridSize)
				{
					DestroyImmediate(gridG[(int)msX, (int)msZ, layer]);
					RefreshEditor();
				}
			}
		}
		//GAME
		else
		{
			if(Input.GetKeyDown(".")){SfxPlay("SENSOR-HIT");}
			//GET TOUCH ON THE SCREEN
			if(!finished && Time.time > moveTime)
			{
				if(player)
				{
					int pX = (int)player.transform.position.x;
					int pZ = (int)player.transform.position.z;
					int pL = (int)player.transform.position.y;
					if(Input.touchCount > 0)
					{
						//LEFT
						if(Input.GetTouch(0).position.x < Screen.width / 2 && Input.GetTouch(0).position.y < Screen.height / 2)
						{
							touchArea = "left";
						}
						//UP
						else if(Input.GetTouch(0).position.x < Screen.width / 2 && Input.GetTouch(0).position.y > Screen.height / 2)
						{
							touchArea = "up";
						}
						//DOWN
						else if(Input.GetTouch(0).position.x > Screen.width / 2 && Input.GetTouch(0).position.y < Screen.height / 2)
						{
							touchArea = "down";
						}
						//RIGHT
						else if(Input.GetTouch(0).position.x > Screen.width / 2 && Input.GetTouch(0).position.y > Screen.height / 2)
						{
							touchArea = "right";
						}
					}
					//CONTROLS
					if(Input.GetKey("left") || touchArea == "left")
					{
						//LEFT
						if(pX >= 0 + 1)
						{
							if(grid[pX - 1,pZ,pL] == string.Empty && grid[pX - 1,pZ,pL - 1] != string.Empty)
							{
								moveTime = Time.time + 0.3f;
								grid[pX - 1,pZ,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX - 1,pZ,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX - 1,pZ,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("left", false);
							}
							else if(grid[pX - 1,pZ,pL] != string.Empty && gridS[pX - 1,pZ,pL].moveable && MoveObj(pX - 1, pZ, pL, "left"))
							{
								moveTime = Time.time + 0.3f;
								grid[pX - 1,pZ,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX - 1,pZ,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX - 1,pZ,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("left", true);
							}
						}
					}
					else if(Input.GetKey("right") || touchArea == "right")
					{
						//RIGHT
						if(pX <= gridSize - 1 - 1)
						{
							if(grid[pX + 1,pZ,pL] == string.Empty && grid[pX + 1,pZ,pL - 1] != string.Empty)
							{
								moveTime = Time.time + 0.3f;
								grid[pX + 1,pZ,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX + 1,pZ,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX + 1,pZ,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("right", false);
							}
							else if(grid[pX + 1,pZ,pL] != string.Empty && gridS[pX + 1,pZ,pL].moveable && MoveObj(pX + 1, pZ, pL, "right"))
							{
								moveTime = Time.time + 0.3f;
								grid[pX + 1,pZ,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX + 1,pZ,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX + 1,pZ,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("right", true);
							}
						}
					}
					else if(Input.GetKey("down") || touchArea == "down")
					{
						//DOWN
						if(pZ >= 0 + 1)
						{
							if(grid[pX,pZ - 1,pL] == string.Empty && grid[pX,pZ - 1,pL - 1] != string.Empty)
							{
								moveTime = Time.time + 0.3f;
								grid[pX,pZ - 1,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX,pZ - 1,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX,pZ - 1,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("down", false);
							}
							else if(grid[pX,pZ - 1,pL] != string.Empty && gridS[pX,pZ - 1,pL].moveable && MoveObj(pX, pZ - 1, pL, "down"))
							{
								moveTime = Time.time + 0.3f;
								grid[pX,pZ - 1,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX,pZ - 1,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX,pZ - 1,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("down", true);
							}
						}
					}
					else if(Input.GetKey("up") || touchArea == "up")
					{
						//UP
						if(pZ <= gridSize - 1 - 1)
						{
							if(grid[pX,pZ + 1,pL] == string.Empty && grid[pX,pZ + 1,pL - 1] != string.Empty)
							{
								moveTime = Time.time + 0.3f;
								grid[pX,pZ + 1,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX,pZ + 1,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX,pZ + 1,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("up", false);
							}
							else if(grid[pX,pZ + 1,pL] != string.Empty && gridS[pX,pZ + 1,pL].moveable && MoveObj(pX, pZ + 1, pL, "up"))
							{
								moveTime = Time.time + 0.3f;
								grid[pX,pZ + 1,pL] = grid[pX,pZ,pL];
								grid[pX,pZ,pL] = string.Empty;
								gridG[pX,pZ + 1,pL] = gridG[pX,pZ,pL];
								gridG[pX,pZ,pL] = null;
								gridS[pX,pZ + 1,pL] = gridS[pX,pZ,pL];
								gridS[pX,pZ,pL] = null;
								//PLAYER CRUMBLE
								if(gridS[pX,pZ,pL - 1].IsCrumble())
								{
									CrumbleObj(pX, pZ, pL - 1);
								}
								playerObj.Move("up", true);
							}
						}
					}
					//EXIT
					if(grid[pX,pZ,pL - 1] == "A003" && sensorNo == 0)
					{
						FinishManager();
					}
				}
				touchArea = "none";
			}
		}
	}

	//CRUMBLE OBJ
	private void CrumbleObj(int x, int z, int l)
	{
		gridS[x,z,l].StartCrumble();
		grid[x,z,l] = string.Empty;
		gridG[x,z,l] = null;
		gridS[x,z,l] = null;
	}

	//MOVE OBJ
	private bool MoveObj(int x, int z, int l, string dir)
	{
		//LEFT
		if(dir == "left")
		{
			if(x >= 0 + 1)
			{
				if(grid[x - 1,z,l] == string.Empty && grid[x - 1,z,l - 1] != string.Empty)
				{
					gridS[x,z,l].Move("left", false);
					moveTime = Time.time + 0.3f;
					grid[x - 1,z,l] = grid[x,z,l];
					grid[x,z,l] = string.Empty;
					gridG[x - 1,z,l] = gridG[x,z,l];
					gridG[x,z,l] = null;
					gridS[x - 1,z,l] = gridS[x,z,l];
					gridS[x,z,l] = null;
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		//RIGHT
		else if(dir == "right")
		{
			if(x <= gridSize - 1 - 1)
			{
				if(grid[x + 1,z,l] == string.Empty && grid[x + 1,z,l - 1] != string.Empty)
				{
					gridS[x,z,l].Move("right", false);
					moveTime = Time.time + 0.3f;
					grid[x + 1,z,l] = grid[x,z,l];
					grid[x,z,l] = string.Empty;
					gridG[x + 1,z,l] = gridG[x,z,l];
					gridG[x,z,l] = null;
					gridS[x + 1,z,l] = gridS[x,z,l];
					gridS[x,z,l] = null;
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		//DOWN
		else if(dir == "down")
		{
			if(z >= 0 + 1)
			{
				if(grid[x,z - 1,l] == string.Empty && grid[x,z - 1,l - 1] != string.Empty)
				{
					gridS[x,z,l].Move("down", false);
					moveTime = Time.time + 0.3f;
					grid[x,z - 1,l] = grid[x,z,l];
					grid[x,z,l] = string.Empty;
					gridG[x,z - 1,l] = gridG[x,z,l];
					gridG[x,z,l] = null;
					gridS[x,z - 1,l] = gridS[x,z,l];
					gridS[x,z,l] = null;
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		//UP
		else if(dir == "up")
		{
			if(z <= gridSize - 1 - 1)
			{
				if(grid[x,z + 1,l] == string.Empty && grid[x,z + 1,l - 1] != string.Empty)
				{
					gridS[x,z,l].Move("up", false);
					moveTime = Time.time + 0.3f;
					grid[x,z + 1,l] = grid[x,z,l];
					grid[x,z,l] = string.Empty;
					gridG[x,z + 1,l] = gridG[x,z,l];
					gridG[x,z,l] = null;
					gridS[x,z + 1,l] = gridS[x,z,l];
					gridS[x,z,l] = null;
					return true;
				}
				else
				{
					return false;
				}
			}
		}
		return false;
	}

	//REFRESH EDITOR
	private void RefreshEditor()
	{
		LvlSave();
		GameObject[] oP;
		oP = GameObject.FindGameObjectsWithTag("Obj");
		for(var i = 0; i < oP.Length; i++)
		{
			DestroyImmediate(oP[i]);
		}
		lvlLoad();
	}

	private void RefreshEditorEnter()
	{
		GameObject[] oP;
		oP = GameObject.FindGameObjectsWithTag("Obj");
		for(var i = 0; i < oP.Length; i++)
		{
			DestroyImmediate(oP[i]);
		}
		sensorNo = 0;
		lvlLoad();
	}

	//LOAD
	private void lvlLoad()
	{
		for(int i = 0; i < gridSize; i++)
		{
			for(int j = 0; j < gridSize; j++)
			{
				for(int k = 0; k < 4; k++)
				{
					grid[i,j,k] = string.Empty;
					gridG[i,j,k] = null;
					gridS[i,j,k] = null;
				}
			}
		}
		//THE LEVEL THAT LvlSave WROTE, ELSE THE SHIPPED ONE
		string lPath = Application.persistentDataPath + "/lvl" + gD.GetLevel() + ".json";
		dObj = JsonMapper.ToObject(File.Exists(lPath) ? File.ReadAllText(lPath) : lvl[gD.GetLevel() - 1].ToString());
		for(int i = 0; i < dObj["objects"].Count; i++)
		{
			string loadName = (string)dObj["objects"][i]["name"];
			double loadX = (double)dObj["objects"][i]["x"];
			double loadY = (double)dObj["objects"][i]["y"];
			double loadZ = (double)dObj["objects"][i]["z"];
			double loadR = (double)dObj["objects"][i]["r"];
			float loadXScale = (float)(double)dObj["objects"][i]["xScale"];
			float loadYScale = (float)(double)dObj["objects"][i]["yScale"];
			float loadZScale = (float)(double)dObj["objects"][i]["zScale"];
			if(loadName.Substring(0,4) == "A001")
			{
				loadR = 270;
			}
			GameObject gClone = (GameObject)Instantiate(Resources.Load(loadName), new Vector3((float)loadX, (float)loadY, (float)loadZ), Quaternion.Euler(0, (float)loadR, 0));
			gClone.transform.localScale = new Vector3(loadXScale, loadYScale, loadZScale);
			Obj gCloneS = gClone.GetComponent<Obj>();
			for(int a = (int)loadX; a < (int)loadX + gCloneS.sizeX; a++)
			{
				for(int b = (int)loadZ; b < (int)loadZ + gCloneS.sizeY; b++)
				{
					grid[a,b,(int)loadY] = loadName;
					gridG[a,b,(int)loadY] = gClone;
					gridS[a,b,(int)loadY] = gClone.GetComponent<Obj>();
				}
			}
			if(gCloneS.IsSensor())
			{
				sensorNo++;
			}
		}
		player = GameObject.Find("A001(Clone)");
		if(player)
		{
			playerObj = player.GetComponent<Obj>();
		}
		exit = GameObject.Find("A003(Clone)");
		levelNo.text = gD.GetLevel().ToString();
	}

	//SAVE		
	public void LvlSave()
	{
		//PATH
		string lPath = Application.persistentDataPath + "/lvl" + gD.GetLevel() + ".json";
		List<SaveBlock> lObj = new List<SaveBlock>();
		List<SaveObj> sObj = new List<SaveObj>();
		SaveObj tmpSObj;

		GameObject[] oP;
		oP = GameObject.FindGameObjectsWithTag("Obj");
		//EACH OBJ
		for(var i = 0; i < oP.Length; i++)
		{
			//CHILD OBJ
			List<SaveChildObj> scObj = new List<SaveChildObj>();
			tmpSObj = new SaveObj(oP[i].name.Substring(0,4), oP[i].transform.position.x, oP[i].transform.position.y, oP[i].transform.position.z, oP[i].transform.eulerAngles.y, oP[i].transform.localScale.x, oP[i].transform.localScale.y, oP[i].transform.localScale.z, scObj);
			sObj.Add(tmpSObj);
		}
		lObj.Add(new SaveBlock(sObj.ToArray()));
		string cJson = JsonMapper.ToJson(lObj[0]);
		//WRITE
		#if UNITY_STANDALONE
		File.WriteAllText(lPath, cJson);
		#endif
		#if UNITY_WEBGL
		File.WriteAllText(lPath, cJson);
		#endif
		#if UNITY_ANDROID
		File.WriteAllText(lPath, cJson);
		#endif
		#if UNITY_IPHONE
		File.WriteAllText(lPath, cJson);
		Device.SetNoBackupFlag(lPath);
		#endif
	}

	public void tipClose()
	{
		SfxPlay("MENU-SELECT");
		tip01.SetActive(false);
		tip03.SetActive(false);
		tip05.SetActive(false);
		tip39.SetActive(false);
	}

	public void finishedGameClose()
	{
		SfxPlay("MENU-SELECT");
		finishedGame.SetActive(false);
		StartCoroutine(FinishedGame());
	}

	public void rateTipOkay()
	{
		SfxPlay("MENU-SELECT");
		GameAnalytics.NewDesignEvent("Rate Tip", 1);
		#if UNITY_ANDROID
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.games.sky");
		#endif
		#if UNITY_IPHONE
		Application.OpenURL("https://itunes.apple.com/app/id0000000000");
		#endif
		rateTip.SetActive(false);
		StartCoroutine(FinishedLevel());
	}

	public void rateTipClose()
	{
		SfxPlay("MENU-SELECT");
		rateTip.SetActive(false);
		StartCoroutine(FinishedLevel());
	}

	public void SkipToggle()
	{
		SfxPlay("MENU-SELECT");
		if(skip.activeSelf)
		{
			skip.SetActive(false);
		}
		else
		{
			skip.SetActive(true);
		}
		skipQty.text = gD.GetSkipQty().ToString();
	}

	public void SkipUse()
	{
		if(!finished)
		{
			FinishManager();
		}
	}

	public void SkipQtyUpdate()
	{
		skipQty.text = gD.GetSkipQty().ToString();
	}

	public void LeftBtn()
	{
		touchArea = "left";
	}

	public void RightBtn()
	{
		touchArea = "right";
	}

	public void UpBtn()
	{
		touchArea = "up";
	}

	public void DownBtn()
	{
		touchArea = "down";
	}

	public void ExitBtn()
	{
		SfxPlay("MENU-SELECT");
		faderObj.SendMessage("Fade", true);
		StartCoroutine(ExitGame());
	}

	public void MenuBtn()
	{
		SfxPlay("MENU-SELECT");
		menu.SendMessage("Toggle", true);
	}

	public void RestartBtn()
	{
		SfxPlay("MENU-SELECT");
		StartCoroutine(RestartGame());
	}

	public void IAP1Btn()
	{
		SfxPlay("MENU-SELECT");
		purchase.SendMessage("Buy1Skip", true);
	}

	public void IAP3Btn()
	{
		SfxPlay("MENU-SELECT");		
		purchase.SendMessage("Buy3Skip", true);
	}

	public void IAP10Btn()
	{
		SfxPlay("MENU-SELECT");
		purchase.SendMessage("Buy10Skip", true);
	}

	public void IAPAdsBtn()
	{
		SfxPlay("MENU-SELECT");
		purchase.SendMessage("BuyRemoveAds", true);
	}

	public void DustToggle()
	{
		SfxPlay("MENU-SELECT");
		if(dust.activeSelf)
		{
			dust.SetActive(false);
		}
		else
		{
			dust.SetActive(true);
		}
	}

	public void CloudToggle()
	{
		SfxPlay("MENU-SELECT");
		if(cloud.activeSelf)
		{
			cloud.SetActive(false);
		}
		else
		{
			cloud.SetActive(true);
		}
	}

	public void EditorBtn()
	{
		if(editMode)
		{
			editMode = false;
			LvlSave();
		}
		else
		{
			editMode = true;
		}
		GameObject cC = GameObject.Find("CameraContainer");
		CameraContainer cCC = cC.GetComponent<CameraContainer>();
		cCC.editorMode(editMode);
		if(editPicker.activeInHierarchy)
		{
			editPicker.SetActive(false);
		}
		else
		{
			editPicker.SetActive(true);
			GameObject t = GameObject.Find("LayerNo");
			Text tC = t.GetComponent<Text>();
			tC.text = layer.ToString();
		}
		RefreshEditorEnter();
	}

	public void LevelUpBtn()
	{
		gD.SetLevel(gD.GetLevel() + 1);
		SceneManager.LoadScene("GameScene");
	}

	public void LevelDownBtn()
	{
		if(gD.GetLevel() > 1)
		{
			gD.SetLevel(gD.GetLevel() - 1);
			SceneManager.LoadScene("GameScene");
		}		
	}

	public void SetEditSelected(string name, int sX, int sY)
	{
		editSelected = name;
		editSizeX = sX;
		editSizeY = sY;
		editOffset = sX - 1;
	}

	//SENSOR
	public void SensorManager(int inc)
	{
		sensorNo = sensorNo + inc;
		if(inc < 0)
		{
			SfxPlay("SENSOR-HIT");
		}
		if(sensorNo == 0)
		{
			if(exit)
			{
				exit.SendMessage("ExitActivate", true);
			}
			SfxPlay("EXIT-DOOR");
		}
		else
		{
			if(exit)
			{
				exit.SendMessage("ExitActivate", false);
			}		
		}
	}

	//FINISH
	private void FinishManager()
	{
		int cL = gD.GetLevel();
		finished = true;
		if(cL == 10)
		{
			gD.SetArchievement(10);
		}
		if(cL == 20)
		{
			gD.SetArchievement(20);
		}
		if(cL == 30)
		{
			gD.SetArchievement(30);
		}
		if(cL == 40)
		{
			gD.SetArchievement(40);
		}
		if(cL == 50)
		{
			gD.SetArchievement(50);
		}
		if(cL == 60)
		{
			gD.SetArchievement(60);
		}
		if(cL == 70)
		{
			gD.SetArchievement(70);
		}
		player.SendMessage("RiseUp", true);
		if(cL == 70)
		{
			finishedGame.SetActive(true);
		}
		else if(cL == 6)
		{
			rateTip.SetActive(true);
		}
		else
		{
			StartCoroutine(FinishedLevel());
		}
	}

	//SFX
	private void SfxInit()
	{
		aSources = GetComponents<AudioSource>();
		playSound = gD.GetSound();
	}

	public void SfxPlay(string sfx)
	{
		if(playSound)
		{
			float vol = 1.0f;
			int sourceNo = 0;
			bool loop = false;
			//SET PARAMETERS
			if(sfx == "MENU-SELECT")
			{
				vol = 1.0f;
				sourceNo = 0;
				loop = false;
			}
			if(sfx == "BEAM-SPLIT")
			{
				vol = 1.0f;
				sourceNo = 1;
				loop = false;
			}
			if(sfx == "EXIT-DOOR")
			{
				vol = 1.0f;
				sourceNo = 2;
				loop = false;
			}
			if(sfx == "PORTAL")
			{
				vol = 1.0f;
				sourceNo = 3;
				loop = false;
			}
			if(sfx == "SENSOR-HIT")
			{
				vol = 1.0f;
				sourceNo = 4;
				loop = false;
			}
			//PLAY BASED ON PARAMETERS
			aSources[sourceNo].Play();
		}
	}

	public void PlayVideo()
	{
		Debug.Log("Attempt");
	}

	private void RequestInterstitial()
	{
		Debug.Log("Request");
	}

	private IEnumerator RestartGame()
	{
		faderObj.SendMessage("Fade", true);
		yield return new WaitForSeconds(1.5f);
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("GameScene");
	}

	private IEnumerator FinishedLevel()
	{
		gD.SetLevelPassed(gD.GetLevel());
		gD.SetLevel(gD.GetLevel() + 1);
		yield return new WaitForSeconds(2.0f);
		faderObj.SendMessage("Fade", true);
		yield return new WaitForSeconds(1.5f);
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("GameScene");
	}

	private IEnumerator FinishedGame()
	{
		gD.SetLevelPassed(gD.GetLevel());
		yield return new WaitForSeconds(2.0f);
		faderObj.SendMessage("Fade", true);
		yield return new WaitForSeconds(1.5f);
		yield return new WaitForSeconds(0.5f);
		SceneManager.LoadScene("MenuScene");
	}

	private IEnumerator ExitGame()
	{
		yield return new WaitForSeconds(1.0f);
		SceneManager.LoadScene("MenuScene");
	}
}

public class SaveBlock
{
	public SaveObj[] objects;

	public SaveBlock(SaveObj[] obj)
	{
		objects = obj;
	}
}

public class SaveChildObj
{
	public string name;
	public double x;
	public double y;
	public double z;
	public double r;

	public SaveChildObj(string name, double x, double y, double z, double r)
	{
		this.name = name;
		this.x = x;
		this.y = y;
		this.z = z;
		this.r = r;
	}
}

public class SaveObj
{
	public string name;
	public double x;
	public double y;
	public double z;
	public double r;
	public double xScale;
	public double yScale;
	public double zScale;
	public List<SaveChildObj> child;

	public SaveObj(string name, double x, double y, double z, double r, double xScale, double yScale, double zScale, List<SaveChildObj> child)
	{
		this.name = name;
		this.x = x;
		this.y = y;
		this.z = z;
		this.r = r;
		this.xScale = xScale;
		this.yScale = yScale;
		this.zScale = zScale;
		this.child = child;
	}
}
