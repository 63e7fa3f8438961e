/*
 * Each frame, shows the loan figures from the company finance and sets the loan buttons. Increase
 * is blocked once the current loan reaches the maximum. Decrease is blocked when there is no loan
 * or cash is below 100000.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Pnl_finance_creadits: MonoBehaviour {
	public Text lbl_maxLoan;
	public Text lbl_currentLoan;
	public Text lbl_percent;
	public Text lbl_payment;

	public Button btn_increase;
	public Button btn_decrease;
	

	//internal
	CompanyFinance finance;
	
	// Use this for initialization
	void Start () {
		finance = Game.gameGlobal.company.finance;
	}
	
	// Update is called once per frame
	void Update () {
		
		lbl_maxLoan = lbl_maxLoan.AsMoney(finance.maxLoan);
		lbl_currentLoan = lbl_currentLoan.AsMoney(finance.currentLoan);
		lbl_percent.text = finance.percentLoan.ToString() + "%/day";
		lbl_payment = lbl_payment.AsMoney(finance.paymentLoan);

		if(finance.currentLoan >= finance.maxLoan) {btn_increase.Disable("Maximum loan amount are reached");} else {btn_increase.Enable();}
		// The no-loan case is checked first, so a 50000 loan with 80000 cash gives the reason "Not
		// enough money".
		if(finance.currentLoan == 0) {btn_decrease.Disable("No loan");}
		else if(finance.Cash < 100000) { btn_decrease.Disable("Not enough money"); }else{ btn_decrease.Enable(); }

	}
}
