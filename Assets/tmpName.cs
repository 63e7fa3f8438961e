/*
 * Clears the company name field of either the scenario input or the sandbox input.
 */
using UnityEngine;
using UnityEngine.UI;

public class tmpName : MonoBehaviour {
	public InputField inpt_companyNameScenario,inpt_companyNameSandBox;
	public void clearScenario(){
		inpt_companyNameScenario.text = string.Empty;
	}
	public void clearSandBox(){
		inpt_companyNameSandBox.text = string.Empty;
	}
	void Start () {
	}
	
	void Update () {
	
	}
}
