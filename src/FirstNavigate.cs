/*
 * Switches the screen between the employees panel and the skills panel when one of two buttons is
 * clicked, sliding both panels sideways. The click handler picks a direction from the clicked
 * object's name, starts the matching coroutine and sets the heading, in Russian for Russian,
 * Belarusian or Ukrainian system languages. The nav field on the Camera's First component is
 * shared state: clicks act only while it is 0, and each coroutine holds it at 1 until its slide
 * ends, so clicks during a slide are ignored.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FirstNavigate : MonoBehaviour {

    public GameObject Emp, Skills;
    double x, x1, y, y1;
    
    
    /// <summary>
    /// Both buttons run this same script, and gameObject.name decides the branch; objects with any
    /// other name do nothing.
    /// </summary>
    void OnMouseUpAsButton(){
       if (gameObject.name == "Empbut"){
           if ( GameObject.Find("Camera").GetComponent<First>().nav == 0){
               // StartCoroutine runs right up to its first yield before returning, so Emp is
               // already active and nav is already 1 when the lines below run.
               StartCoroutine(right(Skills ,Emp));
               GameObject.Find("TopText").GetComponent<Text>().text = "employees";
               if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian){
                   GameObject.Find("TopText").GetComponent<Text>().text = "сотрудники";
               }
               GameObject.Find("ScrollEmp").GetComponent<EmployeesUpdate>().sec();
               
           }
       }
       if (gameObject.name == "Skillsbut"){
           if ( GameObject.Find("Camera").GetComponent<First>().nav == 0){
               StartCoroutine(left(Emp ,Skills));
               GameObject.Find("Camera").GetComponent<First>().otb();
               GameObject.Find("TopText").GetComponent<Text>().text = "skills";
               if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian){
                   GameObject.Find("TopText").GetComponent<Text>().text = "навыки";
               }
               
           }
       }
   }
    
   /// <summary>
   /// The incoming items first jump to x = -4, then 16 steps of +0.25 move both sets 4 units, so
   /// incoming ends at x = 0 and outgoing ends 4 units right, after at least 16 × 0.015 = 0.24
   /// seconds.
   /// </summary>
   private IEnumerator right (GameObject outgoing, GameObject incoming)
       {
          GameObject.Find("Camera").GetComponent<First>().nav = 1;
           // Activated before the tag search because FindGameObjectsWithTag returns only active
           // objects; each panel's name must also be a defined tag.
           incoming.SetActive(true);
           GameObject.Find("ScrollEmp").GetComponent<EmployeesUpdate>().lang();
        
            GameObject[] ma = GameObject.FindGameObjectsWithTag(outgoing.name);
            GameObject[] mb = GameObject.FindGameObjectsWithTag(incoming.name);
           
            foreach ( GameObject a1 in mb)
               a1.GetComponent<RectTransform>().position = new Vector3(-4f, a1.GetComponent<RectTransform>().position.y, a1.GetComponent<RectTransform>().position.z);
            for (int i = 0; i < 16; i++)
           {
               foreach ( GameObject a1 in ma)
               a1.GetComponent<RectTransform>().position = new Vector3(a1.GetComponent<RectTransform>().position.x + 0.25f, a1.GetComponent<RectTransform>().position.y, a1.GetComponent<RectTransform>().position.z);
           
               foreach ( GameObject b1 in mb)
               b1.GetComponent<RectTransform>().position = new Vector3(b1.GetComponent<RectTransform>().position.x + 0.25f, b1.GetComponent<RectTransform>().position.y, b1.GetComponent<RectTransform>().position.z);
           
               yield return new WaitForSeconds(0.015f);
           }
           outgoing.SetActive(false);
           GameObject.Find("Camera").GetComponent<First>().nav = 0;
       }
       
      /// <summary>
      /// Mirror of right: incoming starts at x = 4 and both sets move -0.25 per step, so incoming
      /// again ends at x = 0.
      /// </summary>
      private IEnumerator left (GameObject outgoing, GameObject incoming)
       {
          GameObject.Find("Camera").GetComponent<First>().nav = 1;
           incoming.SetActive(true);
           GameObject.Find("ScrollSkills").GetComponent<Skills>().lang();
           GameObject[] ma = GameObject.FindGameObjectsWithTag(outgoing.name);
            GameObject[] mb = GameObject.FindGameObjectsWithTag(incoming.name);
            foreach ( GameObject a1 in mb)
              a1.GetComponent<RectTransform>().position = new Vector3(4f, a1.GetComponent<RectTransform>().position.y, a1.GetComponent<RectTransform>().position.z); 
           
           for (int i = 0; i < 16; i++)
           {   
               foreach ( GameObject a1 in ma)
               a1.GetComponent<RectTransform>().position = new Vector3(a1.GetComponent<RectTransform>().position.x - 0.25f, a1.GetComponent<RectTransform>().position.y, a1.GetComponent<RectTransform>().position.z);
           
               foreach ( GameObject b1 in mb)
               b1.GetComponent<RectTransform>().position = new Vector3(b1.GetComponent<RectTransform>().position.x - 0.25f, b1.GetComponent<RectTransform>().position.y, b1.GetComponent<RectTransform>().position.z);
           
               yield return new WaitForSeconds(0.015f);
           }
           outgoing.SetActive(false);
           GameObject.Find("Camera").GetComponent<First>().nav = 0;
       }
       
}
