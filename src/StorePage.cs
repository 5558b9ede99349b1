/*
 * Runs the in-app store screen. On start it animates the background, title and buttons into place
 * with iTween, starts Google Play billing and subscribes to the billing manager's purchase and
 * inventory events, then asks the store for the inventory of three products. Each frame, a left
 * click is raycast into the scene, and the name of the object hit picks an action: back to the
 * menu scene, buy one of two products, or show more games. Purchase and inventory results write
 * unlock flags into PlayerPrefs, so they persist across sessions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class StorePage : MonoBehaviour {

	public GameObject _storeBg;
	public GameObject _title;
	public GameObject _homeBtn;
	public GameObject _moregames;
	public GameObject _storebtns;
	
	
	private bool onTimeclick; 
	private bool mgamesclicked;
	
	void Start()
	{
		// The From tweens start at the given value and end at the object's placed value, so the
		// background fades in from alpha 0 and the title drops from y 10; MoveTo slides the two
		// bottom buttons to y -2.8, staggered by delays from 0.1 to 0.8 seconds.
		iTween.FadeFrom(_storeBg.gameObject,iTween.Hash("alpha",0,"time",1f,"delay",0.1,"easetype","easeIn"));
		iTween.MoveFrom(_title.gameObject, iTween.Hash("y",10f,"time",0.3f,"delay",0.2,"easetype","easeIn"));
		iTween.MoveFrom(_storebtns.gameObject, iTween.Hash("x",15,"time",1,"delay",0.3,"easetype","easeIn"));
		iTween.MoveTo(_homeBtn.gameObject, iTween.Hash("y",-2.8,"time",1,"delay",0.7,"easetype","easeIn"));
		iTween.MoveTo(_moregames.gameObject, iTween.Hash("y",-2.8,"time",1,"delay", 0.8,"easetype","easeIn"));
		
		checkLocks();
        string base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        // Billing is initialised before the handlers are attached and the inventory is queried, so
        // the query's result reaches queryInventorySucceededEvent.
        GoogleIAB.init(base64EncodedPublicKey);

        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		

		onTimeclick = false;
		
			string[] skus = { "com.norvatec.sniper3ddutycalls.noads","com.norvatec.sniper3ddutycalls.unlockallbows","com.norvatec.sniper3ddutycalls.unlockalllevelsandguns" };
            // Querying owned products on each visit lets queryInventorySucceededEvent re-apply
            // unlocks that were already bought.
            GoogleIAB.queryInventory(skus);
	}
	
	
	/// <summary>
	/// Reads the persisted flags that the purchase handlers write: the no-ads string, the
	/// archerylocks count against the thresholds 12 and 15, and the five bow flags. It runs after
	/// every purchase or inventory result.
	/// </summary>
	void checkLocks() {
			if(PlayerPrefs.GetString(GameEnums.NoAdsDone)=="true")
			{
			}
		if(PlayerPrefs.GetInt("archerylocks")>=12)
			{
			}
			if(PlayerPrefs.GetInt("archerylocks")>=15)
			{
				if(PlayerPrefs.GetInt("bow2buy")==1 && PlayerPrefs.GetInt("bow3buy")==1 && PlayerPrefs.GetInt("bow4buy")==1 && PlayerPrefs.GetInt("bow5buy")==1 && PlayerPrefs.GetInt("bow6buy")==1)
				{
				}
			}
		}		
	
	/// <summary>
	/// The billing manager calls this after a successful buy, and the product id selects which
	/// flags to persist. The unlock-all product sets archerylocks to 15, which meets both
	/// thresholds in checkLocks, and sets bow2buy through bow6buy to 1.
	/// </summary>
	void purchaseSucceededEvent(GooglePurchase purchase)
	{
		onTimeclick = false;
		if(purchase.productId == "com.norvatec.sniper3ddutycalls.noads")
			{
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			}	
		
		if(purchase.productId == "com.norvatec.sniper3ddutycalls.unlockalllevelsandguns")
				{
				PlayerPrefs.SetInt("archerylocks",15);
				PlayerPrefs.SetInt("bow2buy",1);
				PlayerPrefs.SetInt("bow3buy",1);
				PlayerPrefs.SetInt("bow4buy",1);
				PlayerPrefs.SetInt("bow5buy",1);
				PlayerPrefs.SetInt("bow6buy",1);
			}
		checkLocks();
	}
	
	void purchaseFailedEvent(string error, int errorcode) 
	{
		onTimeclick = false;
		
		// On failure the inventory is queried again, so any product the store still reports as
		// owned is re-applied through queryInventorySucceededEvent.
		string[] skus = { "com.norvatec.sniper3ddutycalls.noads","com.norvatec.sniper3ddutycalls.unlockallbows","com.norvatec.sniper3ddutycalls.unlockalllevelsandguns" };
		
            GoogleIAB.queryInventory(skus);
	}

    void queryInventoryFailedEvent(string error)
    {

    }

    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);
		
		// Applies the same mapping as purchaseSucceededEvent to each owned purchase; the values
		// written are constants, so repeating them on each visit leaves the same state.
		foreach(GooglePurchase x in purchases){
			if(x.productId == "com.norvatec.sniper3ddutycalls.noads")
			{
			PlayerPrefs.SetString(GameEnums.NoAdsDone,"true");
			}	
		
			if(x.productId == "com.norvatec.sniper3ddutycalls.unlockalllevelsandguns")
				{
				PlayerPrefs.SetInt("archerylocks",15);
				PlayerPrefs.SetInt("bow2buy",1);
				PlayerPrefs.SetInt("bow3buy",1);
				PlayerPrefs.SetInt("bow4buy",1);
				PlayerPrefs.SetInt("bow5buy",1);
				PlayerPrefs.SetInt("bow6buy",1);
			}
			
		}
		
		checkLocks();
	}
	
	
	
	void Update()
        {
            // Only the frame the left button goes down counts. The ray runs from the main camera
            // through the cursor, hits colliders within 10000 units, and the name of the object
            // hit is matched against each button name.
            if (Input.GetMouseButtonDown(0))
            {
                var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;
                if (Physics.Raycast(ray,out hit, 10000.0f))
                {
                    if (hit.collider.gameObject.name =="homebtn")
                    {
						Application.LoadLevel("Menupage");
                    }
                    if (hit.collider.gameObject.name =="Buybtn1")
                    {
							GoogleIAB.purchaseProduct("com.norvatec.sniper3ddutycalls.noads","payload that gets stored and returned");
                    }
                    if (hit.collider.gameObject.name =="Buybtn2")
                    {
							GoogleIAB.purchaseProduct("com.norvatec.sniper3ddutycalls.unlockalllevelsandguns","payload that gets stored and returned");
                    }
                    
					if (hit.collider.gameObject.name =="moregamesbtn")
                    {
						PromiseAdsManager.Instance.ShowMoreGamesNew();
                    }
                }
            }
        }
	
	
	
	/// <summary>
	/// Rebuilds the texture's pixel inset through ScaleController.scaledRect at origin 0,0, passing
	/// the current inset width and height as the size.
	/// </summary>
	void SetToScaleController(GUITexture guiObject)
    {
        guiObject.pixelInset = ScaleController.scaledRect(
                                        0, 					
                                        0, 
                                        guiObject.gameObject.guiTexture.pixelInset.width, 					
                                        guiObject.gameObject.guiTexture.pixelInset.height);
    }
}
