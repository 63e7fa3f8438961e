using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Labels for a worker recipe row; Start and Update are empty, so nothing here fills them.
/// </summary>
public class Pnl_baserow_workerrecipe : MonoBehaviour
{

	public Text lbl_name;
	public Text lbl_lvl;
	public Text lbl_brewed;
	public Text lbl_speedKoeff;
	public Text lbl_qualityKoeff;
	public GameObject lvlReq;
	public Text lbl_req;
	// Use this for initialization
	void Start()
	{
		
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
