/*
 * Drives a fixed enemy that always faces right. Once the player character's sucuBasla flag is set,
 * it throws a projectile every 4 seconds with a fixed push of (250, 50). Each throw plays a throw
 * animation for half a second and then returns to idle. Like the other enemies, it spins its
 * projectile and dies when hit by the player's thrown object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class dusmanSucu : MonoBehaviour
{
    public GameObject karakter;
    public GameObject terlik;
    public float karakterx, terliky, farkx;
    public int durum;
    private float terlikz;
    public GameObject txtName;
    bool sucuBasla=false;
    private GameObject terlik1;
    private Rigidbody2D terlikrb;
    public float sure=4f;
    public Animator run;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The flag is read from the karakter component every frame. That component sets it when
        // the character reaches trigger4 or trigger5.
        sucuBasla=karakter.GetComponent<karakter>().sucuBasla;
        karakterx = karakter.transform.position.x;
        terliky = karakter.transform.position.y + 3;
        durum=2;
        transform.localScale=new Vector2(5.6f,5.6f);

        


        // The timer keeps counting down before the flag is set. So if 4 seconds have already
        // passed, the first throw happens on the first frame the flag is true.
        sure -= Time.deltaTime;
            if(sure<0 && sucuBasla){
                Debug.Log("attı");
                // bekle resets sure to 4 before it yields, so each time the timer expires only one
                // coroutine starts.
                StartCoroutine(bekle());
                
            }
        
        if (GameObject.Find("dusmandamacana(Clone)")!=null) {terlikz +=5;terlik1.transform.rotation=Quaternion.Euler(0,0,terlikz);}
    }

    IEnumerator bekle(){
        run.Play("dusman2at");
        terlik1 = Instantiate(terlik,transform.position,Quaternion.identity);
        terlikrb = terlik1.GetComponent<Rigidbody2D>();
        if (durum==2) terlikrb.AddForce(new Vector2(250,50));
        sure=4f;
        // The projectile is removed after 4 seconds, which matches the throw interval.
        Destroy(terlik1,4f);
        yield return new WaitForSeconds(.5f);
        // After half a second the animator switches to the idle state dusman2bos.
        run.Play("dusman2bos");

    }

    private void OnTriggerEnter2D(Collider2D target){
            if(target.gameObject.name == "kterlik(Clone)"){
                Debug.Log("düşman terlik " + this.gameObject.name);                
                Destroy(this.gameObject);
                Destroy(target.gameObject);
                Destroy(txtName);
                

            }                        
    }
}
