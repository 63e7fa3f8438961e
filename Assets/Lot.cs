/*
 * Models a map lot that may hold a kiosk, linked through kioskID. It shows a size-dependent sprite
 * tinted by location, charges daily rent when not owned, and opens its panel on click. UpdateData
 * resolves the kiosk reference and refreshes the sprite; Start must run first, since it sets game,
 * the UI manager and company, which the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public enum Districts {Alba,Carul,Mur,Atlas}
public class Lot : ObjectBehaviour {

	public string title;
  public Sprite icon;
  public bool owned;
  public int rentPrice;
  public int marketValue;
  public int value;
  [SerializeField]
  Kiosk kiosk;
  public int kioskID;
  public bool investigated;
  public bool forSale;
  public bool forRent;
  public Sizes size;
  [System.Serializable]
  public class Visits {
    public int min;
    public int max;
  }
  public Visits visitsWorkday;
  public Visits visitsWeekend;
  public int[] visitsType;
  public enum popularities {veryLow,low,moderate,high,veryHigh}
  public Lot.popularities popularity;
  public int lastUpdateTick;
  public Districts district;
  Game game;
  public Kiosk Kiosk{get{return kiosk;}}
  public Outline outline;
  public void Start () {
    game = Game.gameGlobal;
    og = UIManagerScript.UIManagerGlobal;
    if(!company) company = Company.companyGlobal;
    outline = GetComponent<Outline>();
    UpdateData();
	}

  public void UpdateData () {
    updateKiosk();
    updateSprite();
    lastUpdateTick = game.tick;
  }

  public void updateSprite() {
    // Only sizes S and M swap sprites; any other size keeps the current sprite and outline.
    if(size==Sizes.S) {
      this.gameObject.transform.GetComponent<SpriteRenderer>().sprite = game.lotSprites[1];
      outline.sprite.sprite = game.lotOutlineSprites[1];
    }
    if(size==Sizes.M) {
      this.gameObject.transform.GetComponent<SpriteRenderer>().sprite = game.lotSprites[2];
      outline.sprite.sprite = game.lotOutlineSprites[2];
    }
    // Any kioskID other than -1 hides the lot's own sprite and its child collider, whether or not
    // a kiosk matched.
    if(kioskID != -1) {
      this.gameObject.transform.GetComponent<SpriteRenderer>().enabled=false;
      this.gameObject.transform.GetComponentInChildren<BoxCollider2D>().enabled=false;
    }
    if(location==Locations.shop) {
      transform.GetComponent<SpriteRenderer>().color = Color.white;
    }
    else {
      transform.GetComponent<SpriteRenderer>().color = Color.green;
    }
  }

  public void updateKiosk () {
    // Cleared first so that no stale reference remains when no kiosk matches; if several kiosks
    // share the id, the last match wins.
    kiosk=null;
    foreach(Kiosk kiosk in company.kiosks.all) {
      if(kiosk.id==kioskID) {
        this.kiosk = kiosk;
      }
    }
  }

  void Update () {
  }

  public void nextDay() {
    // Rent goes into the kiosk's ledger when a kiosk stands here and into office expenses
    // otherwise; the cash out is charged in both cases.
    if(!owned) {
      if(kiosk) {
        kiosk.finance.Expence(rentPrice,ExpenceTypes.Rent);
      } else {
        company.office.AddExpence(rentPrice,ExpenceTypes.Rent);
      }
      company.finance.AddCashOut(rentPrice,CashOutTypes.Rent);
    }
  }

  void OnMouseDown() {
    // Clicks over UI elements are ignored, so panels in front of the lot do not open it.
    if(!EventSystem.current.IsPointerOverGameObject()) {
      og.OpenBasePnl(this);
    }
	}
}
