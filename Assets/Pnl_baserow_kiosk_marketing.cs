/*
 * Shows one customer type's marketing row, refreshing recognition share, rating text and color,
 * and the signed attraction split across two sliders every frame.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Pnl_baserow_kiosk_marketing : MonoBehaviour
{
    public Text lbl_name;
    public Text lbl_recognition;
    public Text lbl_rating;

    public Slider slrd_arrtactivePos;
    public Slider slrd_arrtactiveNeg;

    public Button btn_info;
    public Button btn_infoType;
    public Pnl_kiosk_marketing_customer_details pnl_details;
    public KioskMarketing.KioskMarketingCustomerType kioskMarketingCustomer;
    // Start is called before the first frame update
    void Start()
    {
        // Fills the row immediately instead of waiting for the first frame's Update.
        Update();
    }

    // Update is called once per frame
    void Update()
    {
        if (kioskMarketingCustomer != null)
        {
            if (lbl_recognition && kioskMarketingCustomer.baseCustomer)
            {
                // The 100f makes the division floating-point; a recognition amount of 30 against a
                // base amount of 120 shows as 25%.
                lbl_recognition.text = (100f * kioskMarketingCustomer.recognitionAmount / kioskMarketingCustomer.baseCustomer.amount).ToString("F0") + "%";
            }
            if (lbl_rating)
            {
                lbl_rating.text = Helpers.ToRating(kioskMarketingCustomer.opinion);
                lbl_rating.color = Helpers.RatingColor(kioskMarketingCustomer.opinion);
            }
            if (slrd_arrtactivePos && slrd_arrtactiveNeg)
            {
                int attraction = kioskMarketingCustomer.Attraction;
                // Attraction is split by sign: 40 sets the positive slider to 40 and the negative
                // one to 0, while -15 sets the negative slider to -15 and zeroes the positive one.
                if (attraction >= 0)
                {
                    slrd_arrtactivePos.value = attraction;
                    slrd_arrtactiveNeg.value = 0;
                }
                else
                {
                    slrd_arrtactivePos.value = 0;
                    slrd_arrtactiveNeg.value = attraction;
                }
            }
        }
    }
}
