/*
 * Rebuilds a label every frame from the last five entries of companyFinance.operations, newest
 * first, and sets the whole label's alpha to 0.5 once a fifth entry is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class hover_balance : MonoBehaviour
{
    public Text lblLastOperations;
    public CompanyFinance companyFinance;
    void Start()
    {
        // Resets the position before hiding the object, so Update runs only after something
        // reactivates it.
        GetComponent<Image>().rectTransform.anchoredPosition = new Vector2(0, 0);
        gameObject.SetActive(false);
    }

    void Update()
    {
        lblLastOperations.text = string.Empty;
        lblLastOperations.color = new Color(lblLastOperations.color.r, lblLastOperations.color.g, lblLastOperations.color.b, 1f);
        // Walks back from the newest operation and shows at most five; with fewer than five, i >=
        // 0 ends the loop.
        for(int i = companyFinance.operations.Count - 1; i >= companyFinance.operations.Count - 5 && i >= 0; i--)
        {
            lblLastOperations.text += companyFinance.operations[i];
            // Holds only with five or more operations; with Count 7 it matches at i = 2.
            if (i == companyFinance.operations.Count - 5)
            {
                lblLastOperations.color = new Color(lblLastOperations.color.r, lblLastOperations.color.g, lblLastOperations.color.b, 0.5f);
            }
        }
    }
}
