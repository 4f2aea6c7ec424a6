/*
 * Controls a second enemy type that behaves like dusmanAna. It faces the player character every
 * frame and throws a projectile toward them every 3 seconds, with a horizontal push that scales
 * with their distance. It spins that projectile while a clone named dusmanterlik2 exists. It dies,
 * together with the hitting object and its label, when struck by the player's thrown object.
 */
using UnityEngine;
using UnityEngine.UI;
public class dusmanKiz : MonoBehaviour
{
    public GameObject karakter;
    public GameObject terlik;
    public float karakterx, terliky, farkx;
    public int durum;
    private float terlikz;
    public GameObject txtName;

    private GameObject terlik1;
    private Rigidbody2D terlikrb;
    public float sure=3f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        karakterx = karakter.transform.position.x;
        terliky = karakter.transform.position.y + 3;
        
        // With the enemy at x=2 and the character at x=6, the gap gives |2-6|*50 = 200, so the
        // throw below uses (200, 20).
        farkx=(transform.position.x-karakterx)*50;
        farkx = Mathf.Abs(farkx);
        if(karakterx > transform.position.x){
            durum=2;
            transform.localScale=new Vector2(5.6f,5.6f);
        }
        // If both positions are equal, durum and the mirrored scale keep their last values.
        if(karakterx < transform.position.x){
            durum=1;
            transform.localScale=new Vector2(-5.6f,5.6f);
        }


        sure -= Time.deltaTime;
            if(sure<0){
                terlik1 = Instantiate(terlik,transform.position,Quaternion.identity);
                terlikrb = terlik1.GetComponent<Rigidbody2D>();
                if (durum==1) terlikrb.AddForce(new Vector2(-farkx,20));
                if (durum==2) terlikrb.AddForce(new Vector2(farkx,20));
                // The timer restarts only after a throw, so throws are about 3 seconds apart.
                sure=3f;
                Destroy(terlik1,2f);
            }
        
        if (GameObject.Find("dusmanterlik2(Clone)")!=null) {terlikz +=5;terlik1.transform.rotation=Quaternion.Euler(0,0,terlikz);}
    }

    private void OnTriggerEnter2D(Collider2D target){
            // Hits are recognised by the clone name the player's projectile gets when
            // instantiated.
            if(target.gameObject.name == "kterlik(Clone)"){
                Debug.Log("düşman terlik " + this.gameObject.name);                
                Destroy(this.gameObject);
                Destroy(target.gameObject);
                Destroy(txtName);
                

            }                        
    }
}
