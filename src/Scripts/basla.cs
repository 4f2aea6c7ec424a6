/*
 * Runs the title screen. The start button shows the first intro panel and plays its audio. It then
 * starts a chain of coroutines, where each one waits a fixed delay, shows the next panel and
 * starts the next coroutine. The chain reveals the second intro, three more dialogue panels and
 * the third intro, then loads the main1 scene. A second button opens an info panel, and that
 * panel's exit button closes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class basla : MonoBehaviour
{
    public GameObject baslaBtn;
    public GameObject intro1;
    public GameObject intro2;
    public GameObject intro3;
    private AudioSource audio1;
    private AudioSource audio2;
    private AudioSource audio3;

    public GameObject diyalog1;
    public GameObject diyalog2;
    public GameObject diyalog3;
    public GameObject diyalog4;

    public GameObject hakkimizda;
    public GameObject hakkimizdaBtn;
    public GameObject hakkimizdaCikis;


    private float sure1 = 9f;
    private float sure2 = 16f;
    private float sure3 = 4f;
    // Start is called before the first frame update
    void Start()
    {
        // The intro panels start hidden and only the first dialogue panel is shown, so the
        // coroutine chain can reveal the rest one at a time.
        intro1.SetActive(false);
        intro2.SetActive(false);
        intro3.SetActive(false);
        hakkimizda.SetActive(false);
        baslaBtn.GetComponent<Button>().onClick.AddListener(fnkBasla);
        hakkimizdaBtn.GetComponent<Button>().onClick.AddListener(fnkHakkimizda);
        // Each intro object must carry an AudioSource, because fnkBasla and fnkIntro1 call Play on
        // these cached references.
        audio1 = intro1.GetComponent<AudioSource>();
        audio2 = intro2.GetComponent<AudioSource>();
        audio3 = intro3.GetComponent<AudioSource>();
        diyalog1.SetActive(true);
        diyalog2.SetActive(false);
        diyalog3.SetActive(false);
        diyalog4.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void fnkHakkimizda(){
        hakkimizda.SetActive(true);
        // The exit button's listener is attached only when the panel opens, so fnkCikis cannot
        // fire before the panel has been shown once.
        hakkimizdaCikis.GetComponent<Button>().onClick.AddListener(fnkCikis);
    }
    private void fnkCikis(){
        hakkimizda.SetActive(false);
    }
    private void fnkBasla()
    {
        intro1.SetActive(true);
        audio1.Play();
        // Measured from this click, the scene changes after 9 + 7.55 + 1.75 + 1.75 + 6 + 4 = 30.05
        // seconds, because each coroutine starts the next one only after its own wait.
        StartCoroutine(fnkIntro1());
    }
    IEnumerator fnkIntro1(){
        yield return new WaitForSeconds(sure1);
        audio2.Play();
        intro2.SetActive(true);
        StartCoroutine(fnkIntro2());
    }

        
    IEnumerator fnkIntro2(){
        yield return new WaitForSeconds(7.55f);
        diyalog2.SetActive(true);
        StartCoroutine(fnkdiyalog2());
    }
    IEnumerator fnkdiyalog2(){
        yield return new WaitForSeconds(1.75f);
        diyalog3.SetActive(true);
        StartCoroutine(fnkdiyalog3());
    }
    IEnumerator fnkdiyalog3(){
        yield return new WaitForSeconds(1.75f);
        diyalog4.SetActive(true);
        StartCoroutine(fnkdiyalog4());
    }
    IEnumerator fnkdiyalog4(){
        yield return new WaitForSeconds(6f);
        intro3.SetActive(true);
        StartCoroutine(fnkIntro3());
    }
    IEnumerator fnkIntro3(){
        Debug.Log("ÖNCE");
        yield return new WaitForSeconds(sure3);
            // Unity can load main1 only if it is in the build's scene list.
            SceneManager.LoadScene("main1");
        
    }
}
