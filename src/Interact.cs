/*
 * Turns left clicks in the first-person view into game progress. A click on a collider within 5
 * units of the ray through the mouse stores that collider's name in itemName, and for recognized
 * names it updates counters on GManager.instance and shows a message. Other components read
 * itemName each frame to react to clicks, so pickups set it back to null after destroying their
 * object. Clicking GateKey freezes the FirstPersonController and drains the slider one step per
 * frame before granting the key. A right click blanks the message and drops any object held from a
 * left click on a Grab-tagged collider.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;


public class Interact : MonoBehaviour
{
    //取得したオブジェクトの名前
    public string itemName;
    //テキスト
    public GameObject text;
    /// <summary>
    /// Message display; each handled click writes a bilingual line here.
    /// </summary>
    Text textScript;

    //スライダー
    public GameObject slider;
    /// <summary>
    /// Drained by 1 per frame while GateKeyGetMode is set; reaching 0 grants the gate key.
    /// </summary>
    Slider slider_script;
    public GameObject player;
    CharacterController cc;
    /// <summary>
    /// Disabled during the gate-key countdown so the player cannot walk away, then enabled again.
    /// </summary>
    FirstPersonController fpc;

    /// <summary>
    /// Anchor point that a grabbed object is parented to and snapped onto.
    /// </summary>
    public GameObject pos;
    /// <summary>
    /// Object currently held at pos; a non-null value makes a right click release and push it.
    /// </summary>
    GameObject grabObj;
    GameObject gateKey;

    /// <summary>
    /// Without this flag, each later NotePC click would add another point to entranceDoor.
    /// </summary>
    bool getPassCode ; //一度だけパスコードを取るためのフラグ
    bool stopElec; //一度だけ電力を止めるフラグ
    /// <summary>
    /// Keeps the countdown running on later frames, when the mouse no longer has to be on the key.
    /// </summary>
    bool GateKeyGetMode ; //スライダーを起動するための変数
    // Start is called before the first frame update
    void Start()
    {
        //取得
        textScript = text.GetComponent<Text>();
        slider_script = slider.GetComponent<Slider>();
        //非アクティブ
        slider.SetActive(false);
        fpc = player.GetComponent<FirstPersonController>();
    }

    // Update is called once per frame
    void Update()
    {
        //レイを発射
        Ray r = Camera.main.ScreenPointToRay(  Input.mousePosition);
        RaycastHit hit;
      
        // A click on nothing in range leaves itemName as it was.
        if(Physics.Raycast(r,out hit,5) && Input.GetMouseButtonDown(0))
        {
            //オブジェクトの名前取得
            itemName = hit.collider.gameObject.name;

            //入り口の扉の鍵
            if(itemName =="EntranceDoor")
            {
                //入り口の扉の施錠フラグが3未満の時（異なるフラグを使い回すと複雑になるので・・・）
                if(GManager.instance.entranceDoor < 3)
                {
                    // entranceDoor gains one point each for the golden key, the silver key and the
                    // NotePC passcode, in any order, so 3 means all are held; the next click sets
                    // 4, and at 4 or more a click does nothing.
                    textScript.text =  "２つの鍵とパスコードが必要だ。\n I need two keys and passcode.";
                }
                //3の時
                else if(GManager.instance.entranceDoor == 3)
                {
                    textScript.text =  "鍵を開けた。\n I unlocked entrance door.";
                    //施錠フラグを解除
                    GManager.instance.entranceDoor = 4;

                }

            }
            //入り口の扉の鍵:金
            else if(itemName == "EntranceDoorKeyA" )
            {
                textScript.text  ="金色の鍵を入手した。\n I got a golden key.";
                //フラグをインクリメント
                GManager.instance.entranceDoor += 1;
                //鍵を消す
                Destroy(  hit.collider.gameObject   );
                // Reset so that objects polling itemName do not match the name of a key that no
                // longer exists.
                itemName = null;
            }
            //入り口の扉の鍵:銀
            else if(itemName == "EntranceDoorKeyB" )
            {
                textScript.text  ="銀色の鍵を入手した。\n I got a silver key.";
                //フラグをインクリメント
                GManager.instance.entranceDoor += 1;
                //鍵を消す
                Destroy(  hit.collider.gameObject   );
                itemName = null;
            }

            //裏口の扉
            else if(itemName == "BackDoor")
            {
                //裏口の扉の施錠フラグが0の時
                if(GManager.instance.backDoor == 0)
                {
                    // backDoor goes 0 (no key), 1 (red key held), 2 (unlocked); clicks at 2 do
                    // nothing.
                    textScript.text  = "鍵が掛かっている。\n I need a key.";
                }
                //1の時
                else if(GManager.instance.backDoor == 1)
                {
                    textScript.text  ="鍵を開けた。\n I unlocked the backdoor.";
                     //施錠フラグを解除
                    GManager.instance.backDoor = 2 ;
                }
                
            }
            //裏口の扉の鍵
            else if(itemName == "BackDoorKey")
            {
                textScript.text  = "赤い鍵を入手した。\n I got a  red key.";
                //フラグをインクリメント
                GManager.instance.backDoor ++;
                 //鍵を消す
                Destroy(hit.collider.gameObject);
                 itemName = null;

            }

            //1階->地下の扉
            else if(itemName == "ToB1F_Door")
            {
                //鍵がかかっていたら
                if(GManager.instance.toB1F_Door == 0)
                {
                    textScript.text  = "鍵が掛かっている。\n I need a key.";
                }
                //鍵がかかっていないとき
                else if (GManager.instance.toB1F_Door == 1)
                {
                    textScript.text = "鍵を開けた。\n I unlocked the door.";
                    //施錠フラグを解除
                     GManager.instance.toB1F_Door = 2 ;
                }
            }
            //1階->地下の扉の鍵
            else if(itemName == "ToB1FDoorKey")
            {
                textScript.text  = "水色の鍵を入手した。\n I got a light blue key.";
                //キーを拾ったことを証明
                GManager.instance.toB1F_Door = 1 ;
                 //鍵を消す
                Destroy(hit.collider.gameObject);
                 itemName = null;
            }

            //地下施錠部屋
            else if (itemName =="LockedRoom")
            {
                //施錠フラグが0の時
                if(GManager.instance.lockedRoom == 0)
                {
                    textScript.text  = "鍵が掛かっている。\n I need a key.";
                }
                //施錠フラグが1の時
                else if (GManager.instance.lockedRoom == 1)
                {
                     textScript.text = "鍵を開けた。\n I unlock the door.";
                    //施錠フラグを２に
                    GManager.instance.lockedRoom = 2;
                }
            }
            //地下施錠部屋の鍵
            else if(itemName == "RoomKey")
            {
                textScript.text  = "紫色の鍵を入手した。\n I got a purple key.";
                //施錠フラグを１に
                GManager.instance.lockedRoom = 1;
                 //鍵を消す
                Destroy(hit.collider.gameObject);
                 itemName = null;
            }

            //書き置き
            else if(itemName =="NotePC")
            {
                //パスワードの鍵を１回も取得していない場合
                if(GManager.instance.pc < 1)
                {

                    // pc counts Password pickups; one is enough to unlock the note.
                    textScript.text  = "パスワードが掛かっている。\n I need a password.";
                }
                else 
                {
                    //一度だけパスコードを手に入れるため
                    if(getPassCode != true)
                    {
                        // Adds the passcode's point toward the entrance; the message below repeats
                        // on every click.
                        GManager.instance.entranceDoor ++;
                        getPassCode = true;
                    }

                    textScript.text  = "パスコードを入手した。\n I get a passcode.";

                }
            }
            //パスワード
            else if(itemName =="Password")
            {
                textScript.text  = "パスワードを入手した。\n I got a password.";
                //証拠を作る
                GManager.instance.pc ++;
                Destroy(hit.collider.gameObject);
                itemName = null;
            }
            //2階倉庫施錠隊
            else if (itemName == "2FStorageDoor")
            {
                //鍵がかかっていたら
                if(GManager.instance.storage2F == 0)
                    {
                        textScript.text  ="鍵が掛かっている。\n I need a key.";
                    }
                    else if(GManager.instance.storage2F == 1)
                    {
                        textScript.text ="鍵を開けた。\n I unlocked the door.";
                         //施錠フラグを２に
                        GManager.instance.storage2F = 2 ;
                    }
            }
                else if(itemName =="2FStorageKey")
                {
                    textScript.text  ="緑色の鍵を入手した。\n I got a green key.";
                    //鍵の拾ったフラグを成立
                    GManager.instance.storage2F = 1 ;
                    Destroy(hit.collider.gameObject);
                    itemName = null;
                }
            

            //裏庭の鍵付き遠い場所
            else if(itemName == "Gate")
            {
                //電力を止めた、レバーを手に入れていない
                if(GManager.instance.gate <= 1)
                {
                    // gate reaches 2 through two +1 steps, stopping the generator and finishing
                    // the GateKey countdown, in either order; 2 unlocks to 3, and a click at 3 or
                    // more loads the Clear scene.
                    textScript.text  = "鍵がかかっている。電力を止める必要がある。\n I need a key and stopping electricity.";
                }
                //電力を止めた後
                else if(GManager.instance.gate == 2)
                {
                    textScript.text = "鍵を開けた。\n I unlocked entrance door.";
                    //施錠フラグを解除
                    GManager.instance.gate = 3;
                    itemName = null;
                }
                //脱出ー＞ゲームクリア遷移へ
                else
                {
                    SceneManager.LoadScene("Clear");
                }

            }
            //ゲート名運ロック解除の鍵
            else if(itemName == "GateKey")
            {
                //スライダーを起動する、ボタンを押したら
                slider.SetActive(true);
                //プレイヤーの動きを固定する
                fpc.enabled = false;
                // Kept for the countdown below, as hit changes every frame.
                gateKey = hit.collider.gameObject;
                // The countdown below runs in this same frame, so a slider starting at 3 drops to
                // 2, 1 and 0 over three frames and the key is granted on the fourth.
                GateKeyGetMode = true;
            }

            //ガレージ脇の荷物入れ電力
            else if(itemName == "ShedGenerator")
            {
                //レバーを取っていない
                if(GManager.instance.generator ==0)
                {
                    // generator is 0 without the lever, 1 once it is taken and 2 after power is
                    // cut.
                    textScript.text  = "レバーが必要だ。\n I need a lever.";
                }
                //レバーを取った時
                else if(GManager.instance.generator ==1 && stopElec == false )
                {
                    textScript.text  = "電力が停止した。\n Electricity stopped.";
                    //フラグ計2に
                    GManager.instance.gate += 1;
                    //施錠フラグを解除
                     GManager.instance.generator = 2 ;
                    stopElec = true;
                }

            }
            //レバー
            else if(itemName =="Lever")
            {
                textScript.text  = "レバーを入手した。\n I got a lever.";
                GManager.instance.generator = 1;
                Destroy(hit.collider.gameObject);
                itemName = null;
            }
        }
        //単純に画面を見たら(左クリック以外,勿論ロックオン系は捨てる)
        if(Input.GetMouseButtonDown(1))
        {
            // A right click blanks the message by assigning the cleared itemName; the release
            // check below also uses this click.
            itemName = null;
            textScript.text = itemName;
        }

        //スライダーをクリックしたら
        if(GateKeyGetMode )
        {
            //判定
            if(slider_script.value > 0)
            {
                //減少
                slider_script.value -= 1;
            }
            else
            {
                textScript.text  = "青色の鍵を入手した。\n I got a blue key.";
                //鍵の拾ったフラグを成立
                GManager.instance.gate += 1;
                Destroy(gateKey);
                // The slider object is destroyed, not hidden, after the key is granted.
                Destroy(slider);
                itemName = null;
                //自身の処理を終了
                GateKeyGetMode =false;
                //プレイヤーの動きを再開
                fpc.enabled = true;
            }
        }

        //棚オブジェクトの場合
        if(Physics.Raycast(r,out hit,5) && Input.GetMouseButtonDown(0) && hit.collider.gameObject.tag == "Grab" )
        {
            // A second raycast; the name handling above has already run for this same click, so a
            // Grab object's name is also in itemName.
            grabObj = hit.collider.gameObject;
            //棚オブジェクトを持つ
            hit.collider.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            //位置と親を取る
            hit.collider.gameObject.transform.parent  = pos.transform;
            // Kinematic, so physics stops moving it while it follows pos as a child.
            hit.collider.gameObject.transform.position = pos.transform.position;
        }
        //放す
        if(Input.GetMouseButtonDown(1) && grabObj != null)
        {
            // Physics resumes, then the object is pushed along this transform's forward at 5 units
            // per second and unparented.
            grabObj.GetComponent<Rigidbody>().isKinematic = false;
            //押す
            grabObj.GetComponent<Rigidbody>().velocity = transform.forward *5;
            grabObj.transform.parent = null;
            grabObj = null;

        }
    }

}
