/*
 * Models how customer types come to know a kiosk. Each physics step first recomputes the campaign
 * budget preview from advBudget, advDuration and the marketing manager's level. It then advances
 * active campaigns, so every ticksForContact steps a customer type may be contacted and gain
 * recognition, and finally recomputes attraction and decays recognition for each type. NextDay
 * ages campaigns, applies a daily recognition drop and pays for outdoor adverts; startNewCampaign
 * turns the current preview into a campaign and charges its whole budget at once. Changes to
 * campaigns and adverts stamp lastUpdateTick with game.tick.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KioskMarketing : MonoBehaviour {
  Kiosk kiosk;
  Game game;
  public List<KioskMarketingCustomerType> customerTypes;
  public List<KioskMarketingCampaign> campaigns;
  [SerializeField]
  List<KioskMarketingAdv> advOutdoor;
  public List<KioskMarketingAdv> AdvOutdoor {get{return advOutdoor;}}
  public int[] customersTypePass = new int[5];
  /// <summary>
  /// These seven-slot counters are replaced with fresh zeroed arrays by nextWeek; customersTypePass
  /// has five slots and is not reset there.
  /// </summary>
  public int[] customersPass = new int[7];
  public int[] customersInterest = new int[7];
  public int[] customersInLine = new int[7];
  public int[] customersBuy = new int[7];
  public int[] customersLeaveTime = new int[7];
  public int[] customersLeaveX = new int[7];
  public int[] customersLeavePrice = new int[7];
  public int[] customersLeaveDirt = new int[7];
  public int[] customersLeaveLine = new int[7];

  [System.Serializable]
  public class KioskMarketingCustomerType {
    public string name;
    public baseCustomer baseCustomer;
    public int baseCustomerID;
    public int recognitionAmount;
    public float opinion;
    public int nextForgetTick;
    public int tick;
    [SerializeField]
    [ShowOnlyAttribute]
    int attraction;
    public int Attraction{get{return attraction;}}
    public int sold;
    /// <summary>
    /// Recomputed from zero on each call as the sum of this type's own effects and every installed
    /// equipment effect aimed at the same baseCustomer.
    /// </summary>
    public void calcAttraction(Kiosk kiosk) {
      attraction = 0;
      foreach(AttractionEffect attractionEffect in baseCustomer.effects) {
        attraction += attractionEffect.Result(kiosk,this);
      }
      foreach(KioskEquipment.Equipment equipment in kiosk.equipment.all) {
        foreach(BaseEquipment.AttractivnessEffect attractivnessEffect in equipment.baseEquipment.attractivnessEffects) {
          if(attractivnessEffect.baseCustomer == this.baseCustomer) {
            attraction += attractivnessEffect.effect;
          }
        }
      }
    }
  }

  public int lastUpdateTick;

  [System.Serializable]
  public class KioskMarketingCampaign {
    public PromoteKioskChannel channel;
    public int channelID;
    public int budgetDay;
    public int budgetTotal;
    public int duration;
    public bool active;
    public int daysActive;
    public int totalContacts;
    public int newContacts;
    [System.Serializable]
    public class KioskMarketingCampaignCustomerContacts {
      public baseCustomer baseCustomer;
      public int baseCustomerID;
      /// <summary>
      /// Set by startNewCampaign to 150000 / budgetDay, so a bigger daily budget gives more
      /// frequent contacts.
      /// </summary>
      public int ticksForContact;
      public int ticksFromLastContact;
      public int contacts;
      public int newContacts;
    }
    public List<KioskMarketingCampaignCustomerContacts> customerContacts;
  }

  public int advBudget;
  public int advDuration;
  public int advBudgetDay;
  public int advManagerDiscount;
  public int advBudgetDiscount;
  public int advBudgetTotal;
  public PromoteKioskChannel advChannel;
  Company company;


  [System.Serializable]
  public class KioskMarketingAdv {
    public AdvOutdoor adv;
    public int advID;
  }

  // Use this for initialization
  void Start () {
    game = Game.gameGlobal;
    company = game.company;
    kiosk = GetComponentInParent<Kiosk>();
  }


  void FixedUpdate () {

    // The daily budget is advBudget × 10000; for example, advBudget 2 gives 20000.
    advBudgetDay = advBudget*10000;
    if(company.office.marketing.manager) {
      advManagerDiscount = company.office.marketing.manager.ManagerLvl;
    } else {
      advManagerDiscount = 0;
    }
    // The discount percent is duration × manager level / 2 in integer division. With 10 days and
    // level 3 it is 15, so the total is 20000 × 10 × 0.85 = 170000.
    advBudgetDiscount = (advDuration*advManagerDiscount)/2;
    advBudgetTotal = (int)(advBudgetDay*advDuration*(1f-(advBudgetDiscount/100f)));

    foreach(KioskMarketingCampaign campaign in campaigns) {
      if(campaign.active) {
        foreach(KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts customerContacts in campaign.customerContacts) {
          customerContacts.ticksFromLastContact ++;
          // The counter resets on each hit, so a contact chance comes once every ticksForContact
          // steps.
          if(customerContacts.ticksFromLastContact==customerContacts.ticksForContact) {
            customerContacts.ticksFromLastContact = 0;
            int effect=0;
            // The last matching channel effect wins. With no match, effect stays 0 and no draw
            // from Random.Range(1,100), which returns 1..99, can pass.
            foreach(PromoteKioskChannel.CustomerEffect customerEffect in campaign.channel.customerEffects) {
              if(customerContacts.baseCustomer==customerEffect.baseCustomer) {
                effect = customerEffect.dayEffect;
              }
            }
            if(Random.Range(1,100)<=effect) {
              customerContacts.contacts++;
              campaign.totalContacts++;
              // If no customer type matches, recognition is raised on this new unattached instance
              // instead of a kiosk entry.
              KioskMarketingCustomerType kioskCustomer = new KioskMarketingCustomerType();
              foreach(KioskMarketingCustomerType kioskCustomerr in kiosk.marketing.customerTypes) {
                if(customerContacts.baseCustomer==kioskCustomerr.baseCustomer) {
                  kioskCustomer=kioskCustomerr;
                }
              }
              // The chance of a new contact falls as recognition nears the type's amount. With
              // amount 1000 and recognition 900, only draws 900..999 of 1..999 pass, about 10%.
              if(Random.Range(1,customerContacts.baseCustomer.amount)>kioskCustomer.recognitionAmount-1) {
                kioskCustomer.recognitionAmount ++;
                customerContacts.newContacts++;
                campaign.newContacts++;
              }
            }
          }
        }
      }
    }
    foreach(KioskMarketingCustomerType customer in customerTypes) {
      customer.calcAttraction(kiosk);
      customer.tick ++;
      // Recognition drops by one every kioskForgetTicks + 1 steps, never below 1.
      if(customer.tick>customer.baseCustomer.kioskForgetTicks) {
        customer.tick = 0;
        customer.recognitionAmount --;
        if(customer.recognitionAmount<1) {
          customer.recognitionAmount = 1;
        }
      }
      // Recognition is floored at 5% of the type's amount; amount 1000 gives a floor of 50.
      if(customer.recognitionAmount<((int)(customer.baseCustomer.amount*0.05f))) {
        customer.recognitionAmount = ((int)(customer.baseCustomer.amount*0.05f));
      }
    }
	}

  /// <summary>
  /// Resets every type to neutral opinion 50 and to the 5% recognition floor.
  /// </summary>
  public void ClearOpinion(){
    Debug.Log("ClearOpinion");
    foreach(KioskMarketingCustomerType customer in customerTypes) {
      customer.opinion = 50f;
      customer.recognitionAmount = ((int)(customer.baseCustomer.amount*0.05f));
    }
  }

  public void NextDay() {
    foreach(KioskMarketingCampaign campaign in campaigns) {
      if(campaign.active) {
        campaign.daysActive ++;
        // daysActive starts at 1, so a 3-day campaign is switched off on the third NextDay, when
        // the count reaches 4.
        if(campaign.daysActive>campaign.duration) {
          campaign.active = false;
          lastUpdateTick = game.tick;
        }
      }
    }
    foreach(KioskMarketingCustomerType customer in customerTypes) {
      // The daily drop is 12000 / kioskForgetTicks in integer division; 400 forget ticks gives 30.
      // The clamp here is 0, and the next FixedUpdate restores the 5% floor.
      customer.recognitionAmount -= 12000/customer.baseCustomer.kioskForgetTicks;
      if(customer.recognitionAmount<0) {
        customer.recognitionAmount = 0;
      }
    }
    foreach(KioskMarketingAdv adv in AdvOutdoor) {
      // Each outdoor advert is booked in this kiosk's ledger and paid from company cash every day.
      kiosk.finance.Expence(adv.adv.DayPrice,ExpenceTypes.Marketing);
      company.finance.AddCashOut(adv.adv.DayPrice,CashOutTypes.Marketing);
    }
  }

  public void startNewCampaign() {
    KioskMarketingCampaign campaign = new KioskMarketingCampaign();

    campaign.budgetDay = advBudgetDay;
    campaign.budgetTotal = advBudgetTotal;
    campaign.duration = advDuration;
    campaign.daysActive = 1;
    campaign.active = true;
    campaign.channel = advChannel;
    campaign.channelID = advChannel.id;
    campaign.customerContacts = new List<KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts>();

    foreach(KioskMarketingCustomerType customerType in kiosk.marketing.customerTypes) {
      KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts customerContacts = new KioskMarketingCampaign.KioskMarketingCampaignCustomerContacts();
      customerContacts.baseCustomer=customerType.baseCustomer;
      // budgetDay is a divisor here, so it must be non-zero; budgetDay 20000 gives a contact
      // chance every 7 steps.
      customerContacts.ticksForContact=150000/campaign.budgetDay;
      customerContacts.baseCustomerID = customerType.baseCustomer.id;
      campaign.customerContacts.Add(customerContacts);
    }
    // The full campaign budget is charged immediately, not per active day.
    kiosk.finance.Expence(campaign.budgetTotal,ExpenceTypes.Marketing);
    company.finance.AddCashOut(campaign.budgetTotal,CashOutTypes.Marketing);
    campaigns.Add(campaign);

    lastUpdateTick = game.tick;
  }

  public void nextWeek() {
    // New arrays are allocated, so anything still holding the old arrays keeps last week's
    // numbers.
    customersPass = new int[7];
    customersInterest = new int[7];
    customersInLine = new int[7];
    customersBuy = new int[7];
    customersLeaveTime = new int[7];
    customersLeaveX = new int[7];
    customersLeavePrice = new int[7];
    customersLeaveDirt = new int[7];
    customersLeaveLine = new int[7];
  }

  public void RemoveAdv(KioskMarketingAdv adv){
    advOutdoor.Remove(adv);
    lastUpdateTick = game.tick;
  }

  public void AddAdv(KioskMarketingAdv adv){
    advOutdoor.Add(adv);
    lastUpdateTick = game.tick;
  }
}
