/*
 * Controls the player character. A and D move it and switch between run and idle animations, Space
 * applies an upward jump force, and E throws a spinning projectile. Enemy projectiles that touch
 * the character are destroyed and shrink a health bar. When the bar is empty, or the character
 * reaches trigger6, time stops and a panel with a button that reloads main1 appears. Named
 * triggers along the level turn on colliders of later path pieces and set sucuBasla, which
 * dusmanSucu reads to start throwing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class karakter : MonoBehaviour
{
    public bool oyunBitti = false;
    public GameObject txtName;
    public GameObject yol1;
    public GameObject yol2;
    public GameObject yol3;
    public Collider2D yol3Collider;
    public GameObject yol4;
    public Collider2D yol4Collider;
    public GameObject yol5;
    public GameObject yol51;
    public GameObject yol52;

    public GameObject gameOver;
    public GameObject againBtn1;
    public GameObject againBtn2;
    public GameObject finish;
    public GameObject gameMusic, terliksesi;

    private float width = 100;
    private string ziplama = "";
    private float terlikz = 0f;
    public GameObject terlik;
    private GameObject terlik1;
    private float yurumeHiz = 1;
    private float nextFire = 0.5f;
    private float myTime = 0.0f;
    public float fireDelta = 0.5f;
    private float nextZip = 0.5f;
    public float zipDelta = 0.5f;
    private float zipTime = 0.0f;
    public float yon = 1f;
    public Animator run;
    public bool sucuBasla=false;

    public GameObject healthImage;
    float azalma = 0f;
    float azalmaMiktari = 0f;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("9 " + this.gameObject.name);
        // The health width starts at the bar's x scale and each hit removes a fifth of it. For
        // example, a scale of 2 drops by 0.4 per hit.
        azalma = healthImage.transform.localScale.x;
        azalmaMiktari = healthImage.transform.localScale.x / 5;
        gameOver.SetActive(false);
        finish.SetActive(false);
        StartCoroutine(sesKis());
    }
    IEnumerator sesKis(){
        yield return new WaitForSeconds(4f);
        gameMusic.GetComponent<AudioSource>().volume=.3f;
    }
    

    private void Update() {
        healthImage.transform.localScale = new Vector2(azalma,healthImage.transform.localScale.y);
        // Resetting azalma to 1 stops this block from running again on later frames. Update keeps
        // being called even with timeScale at 0.
        if(azalma<=0){
            azalma=1f;
            gameOver.SetActive(true);
            Time.timeScale=0.0f;
            againBtn1.GetComponent<Button>().onClick.AddListener(fnkAgain);
            gameMusic.GetComponent<AudioSource>().Stop();
            oyunBitti=true;
        }

        // The name label follows the character, offset by -0.8 in x and +1.35 in y at z=-1.
        txtName.transform.position = new Vector3(this.transform.position.x - 0.8f,
            this.transform.position.y + 1.35f,
            -1f);

        if (Input.GetKey(KeyCode.A))
        {
            this.transform.Translate(Vector2.left*Time.deltaTime * 5);
            this.transform.localScale =new Vector3(-5.6f,5.6f,5.6f);
            yon=-1f;
            run.Play("kos");
            ziplama="kos";
            // yurumeHiz stays at 3 until the key is released. It is used as a multiplier on the
            // throw force below.
            yurumeHiz=3;

        }
        if(Input.GetKeyUp(KeyCode.A)){
            run.Play("bos");
            ziplama="bos";
            yurumeHiz=1;
        }
        if (Input.GetKey(KeyCode.D))
        {
            this.transform.Translate(Vector2.right * Time.deltaTime * 5);
            this.transform.localScale =new Vector3(5.6f,5.6f,5.6f);
            yon=1f;
            run.Play("kos");
            ziplama="kos";
            yurumeHiz=3;
        }
        if(Input.GetKeyUp(KeyCode.D)){
            run.Play("bos");
            ziplama="bos";
            yurumeHiz=1;
        }
        zipTime += Time.deltaTime;
        // After a jump, nextZip becomes zipDelta and zipTime returns to 0. With the default 0.5,
        // the next jump needs more than 0.5 seconds to pass.
        if (Input.GetKeyDown(KeyCode.Space) && zipTime>nextZip)
        {
            run.Play("zipla");            
            nextZip = zipTime+zipDelta ;
            this.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, 15000));
            // The rotation is reset to upright at the start of each jump.
            this.transform.rotation=Quaternion.Euler(0,0,0);
            nextZip -= zipTime;
            zipTime = 0.0f;
            
        }
        if(Input.GetKeyUp(KeyCode.Space)){
            // Releasing Space returns the animator to whichever of run or idle was last set by the
            // move keys.
            run.Play(ziplama);
        }
        myTime += Time.deltaTime; 
        // The throw works like the jump cooldown: with fireDelta at 0.5, holding E throws roughly
        // twice a second.
        if (Input.GetKey(KeyCode.E) && myTime>nextFire) {  
            terliksesi.GetComponent<AudioSource>().Play();
            nextFire = myTime+fireDelta;
            
            terlik1 = Instantiate(terlik,new Vector3(0,0,-1),Quaternion.identity);
            terlik1.transform.position = new Vector3(this.transform.position.x, this.transform.position.y,-1f);
            Rigidbody2D terlikrb = terlik1.GetComponent<Rigidbody2D>();
            Debug.Log("142 "+GetComponent<RectTransform>().transform.rotation.z);            
            // Facing left while running gives a push of (-1*100*3, 150) = (-300, 150). Standing
            // and facing right gives (100, 150).
            terlikrb.AddForce(new Vector2(yon * 100f * yurumeHiz,150f));
            
            
            Destroy(terlik1,5f);
            nextFire -= myTime;
            
            myTime = 0.0f;
        }

        // The spin adds 10 degrees per frame. The catch covers the case where terlik1 has already
        // been destroyed while another clone with that name still exists.
        if(GameObject.Find("kterlik(Clone)")!=null && !oyunBitti ){terlikz +=10;try{terlik1.transform.rotation=Quaternion.Euler(0,0,terlikz);}catch(System.Exception){}}else{}
        
        
        
    }
    void fnkAgain(){
            Time.timeScale=1.0f;
            SceneManager.LoadScene("main1");
    } 
    private void OnTriggerEnter2D(Collider2D target){
            if(target.gameObject.name == "trigger1"){
                Debug.Log("trigger1 " + this.gameObject.name);
                // Each trigger turns on colliders of later path objects. Until a trigger is
                // reached, the objects it handles have their colliders off.
                yol2.GetComponent<BoxCollider2D>().enabled=true;
                
            }
            if(target.gameObject.name == "trigger2"){
                Debug.Log("trigger2 " + this.gameObject.name);
                
            }
            if(target.gameObject.name == "trigger3"){
                Debug.Log("trigger3 " + this.gameObject.name);
                yol3.GetComponent<BoxCollider2D>().enabled=true;
                yol3Collider.enabled=true;
                
            }
            if(target.gameObject.name == "trigger4"){
                Debug.Log("trigger4 " + this.gameObject.name);
                yol4.GetComponent<BoxCollider2D>().enabled=true;
                yol4Collider.enabled=true;
                yol51.GetComponent<BoxCollider2D>().enabled=true;
                // Both trigger4 and trigger5 set this flag, so either one starts dusmanSucu's
                // throwing.
                sucuBasla=true;
                
                
            }
            if(target.gameObject.name == "trigger5"){
                Debug.Log("trigger5 " + this.gameObject.name);
                yol5.GetComponent<BoxCollider2D>().enabled=true;
                yol52.GetComponent<BoxCollider2D>().enabled=true;
                sucuBasla=true;
                
                
            }
            if(target.gameObject.name == "trigger6"){
                Debug.Log("trigger5 " + this.gameObject.name);
                finish.SetActive(true);
                againBtn2.GetComponent<Button>().onClick.AddListener(fnkAgain);
                // Reaching the finish stops time and music, and sets oyunBitti so projectile
                // spinning stops.
                Time.timeScale=0.0f;
                gameMusic.GetComponent<AudioSource>().Stop();
                oyunBitti=true;
                
                
            }            
            // These names are the clone names that dusmanAna, dusmanKiz and dusmanSucu also look
            // for when spinning their projectiles.
            if(target.gameObject.name == "dusmanterlik1(Clone)" || target.gameObject.name == "dusmanterlik2(Clone)" || target.gameObject.name == "dusmandamacana(Clone)"){
                Debug.Log("düşman terlik " + this.gameObject.name);
                
                Destroy(target.gameObject);
                azalma -= azalmaMiktari;

            }                      
    }
}
