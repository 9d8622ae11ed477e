/*
 * Chooses the old or new game version from a saved choice or a Firebase Remote Config value, then
 * loads the matching scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Firebase.RemoteConfig;
using Firebase;
using System.Collections.Generic;
public class Load : MonoBehaviour {

	public static TransportVersion TrVersion;
	ConfigValue cv;
    /// <summary>
    /// With neither cv nor money saved, the fetched value is read three seconds later in Waiting;
    /// with money saved, New is stored without waiting. Once cv exists, later launches reuse it.
    /// </summary>
    void Start()
    { 
		
		Dictionary<string, object> defaults = new Dictionary<string, object>();
		defaults.Add("TransportWindow", "New");
		FirebaseRemoteConfig.SetDefaults(defaults);
		FirebaseRemoteConfig.FetchAsync();
		if (!PlayerPrefs.HasKey("cv")){
			if (!PlayerPrefs.HasKey("money")){
				Invoke("Waiting",3);
				return;
		}
		PlayerPrefs.SetString("cv","New");
		New();
	return;
		}
		if (PlayerPrefs.GetString("cv")=="New")
			New();
		else
			Old();
    }
	
	void Waiting(){
				FirebaseRemoteConfig.ActivateFetched();
				cv = FirebaseRemoteConfig.GetValue("TransportWindow");
				PlayerPrefs.SetString("cv", cv.StringValue);
				if (cv.StringValue == "Old"){
					Old();
					return;
				}
				New();
	}
	public void Old(){
		TrVersion = TransportVersion.Old;
		// Only the old version replaces these static price, income and salary tables before its
		// scene loads.
		Country.BuildingPrices = new double[]{50000, 15000, 50000, 250000, 600000};
        Country.ImprovePrices = new double[]{150000, 175000, 200000, 225000, 350000};
        Country.UpgradePrices = new double[]{100000, 50000, 100000, 225000, 350000};
        Vehicle.Prices    = new double[]{2000,4000,8000,20000,50000,120000};
        Vehicle.Incomes   = new double[]{1,2,3,4,5,6};
        Country.Salary = 1000.0f;
        SceneManager.LoadScene("OldFirst");
		
	}
	public void New(){
		TrVersion = TransportVersion.New;
		SceneManager.LoadScene("First");
		
	}
	
    
}
