/*
 * Tracks skill progress and drives the skills screen. SkillProgress restores a skill's count and
 * level from PlayerPrefs and computes how many clicks the next level needs. The Skills component
 * refreshes the work-income label every second while the skill panel is shown, handles clicks on
 * objects named s1prog to s5prog by adding one to the matching World skill, and sets Russian
 * labels when the system language calls for them.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SkillProgress
{
    public string Name;
    public int now, lvl, first, max;
    float k;
    
    /// <summary>
    /// Missing PlayerPrefs keys give 0, so a new skill starts with now = 0 and lvl = 0.
    /// </summary>
    public SkillProgress (string pName, int pFirst, float pk, int pmax)
    {
        Name = pName;
        now = PlayerPrefs.GetInt(Name + "now");
        lvl = PlayerPrefs.GetInt(Name + "lvl");
        first = pFirst;
        k = pk;
        max = pmax;
    }
    
    /// <summary>
    /// The power is cast to int before multiplying, dropping its fraction: with first = 10 and k =
    /// 1.5, lvl 0 needs 10, lvl 1 needs 10 × 1 = 10, lvl 2 needs 10 × 2 = 20.
    /// </summary>
    public int getUp() {
        return first * (int)Math.Pow(k, lvl);
    }
}

public class Skills : MonoBehaviour
{
    public GameObject skill;
    /// <summary>
    /// Money granted per completed level of the first skill and shown on its label; recomputed from
    /// World.Income() on every read.
    /// </summary>
    double JobRevenue => World.Income() * 60.0 + 25.0;
    
    void Start()
    {
        // sec runs at once and then every second while this component lives.
        InvokeRepeating("sec", 0, 1);
        lang();
    }

    void Update()
    {
        
    }
    
    void sec(){
        // Skips the label refresh while the skill panel is hidden.
        if ( skill.activeInHierarchy){
            GameObject.Find("Camera").GetComponent<First>().otb();
            GameObject.Find("SkillBoost1").GetComponent<Text>().text = "money:  + " + GameObject.Find("Camera").GetComponent<First>().pricetxt(JobRevenue);
            if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian){
                GameObject.Find("SkillBoost1").GetComponent<Text>().text = "деньги:  + " + GameObject.Find("Camera").GetComponent<First>().pricetxt(JobRevenue);
            }
        }
    }
    void OnMouseUpAsButton(){
        
        switch (gameObject.name){
            case "s1prog":
                World.s1.now++;
                GameObject.Find("Camera").GetComponent<First>().otb();
                
                // Subtracting the threshold instead of zeroing keeps surplus clicks; getUp is read
                // twice before lvl rises, so both reads use the same level.
                if (World.s1.now >= World.s1.getUp()){
                    World.s1.now -= World.s1.getUp();
                    World.s1.lvl++;
                    GameObject.Find("Camera").GetComponent<First>().SaveLvlSkills();
                    World.money += JobRevenue;
                    PlayerPrefs.SetInt("s1lvl", World.s1.lvl);
                    PlayerPrefs.Save();
                }
            break;
            
            case "s2prog":
                World.s2.now++;
                GameObject.Find("Camera").GetComponent<First>().mathSkills();
                GameObject.Find("Camera").GetComponent<First>().otb();
            break;
            
            case "s3prog":
                World.s3.now++;
                GameObject.Find("Camera").GetComponent<First>().mathSkills();
                GameObject.Find("Camera").GetComponent<First>().otb();
            break;
            
            case "s4prog":
                World.s4.now++;
                GameObject.Find("Camera").GetComponent<First>().mathSkills();
                GameObject.Find("Camera").GetComponent<First>().otb();
            break;
            
            case "s5prog":
                World.s5.now++;
                GameObject.Find("Camera").GetComponent<First>().mathSkills();
                GameObject.Find("Camera").GetComponent<First>().otb();
            break;
        }
     }
     
     /// <summary>
     /// Only overwrites texts for Russian, Belarusian or Ukrainian; otherwise the existing texts
     /// stay. Called from Start and by FirstNavigate before the skills panel slides in.
     /// </summary>
     public void lang(){
         if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian){
                    GameObject.Find("SkillName1").GetComponent<Text>().text = "работа";
                    GameObject.Find("SkillName2").GetComponent<Text>().text = "внимательность";
                    GameObject.Find("SkillBoost2").GetComponent<Text>().text = "доход:  + 2%";
                    GameObject.Find("SkillName3").GetComponent<Text>().text = "находчивость";
                    GameObject.Find("SkillBoost3").GetComponent<Text>().text = "стоимость транспорта:  - 1%";
                    GameObject.Find("SkillName4").GetComponent<Text>().text = "трудолюбие";
                    GameObject.Find("SkillBoost4").GetComponent<Text>().text = "стоимость зданий:  - 1%";
                    GameObject.Find("SkillName5").GetComponent<Text>().text = "уверенность";
                    GameObject.Find("SkillBoost5").GetComponent<Text>().text = "стоимость сотрудников:  - 2%";
                    GameObject.Find("Employ1").GetComponent<Text>().text = "сотрудники";
                    GameObject.Find("SkillsNav1").GetComponent<Text>().text = "навыки";
                }
     }
}
