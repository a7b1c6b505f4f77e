/*
 * Moves an enemy over the NavMesh in one of three modes picked in Update: wandering between random
 * points from enemyMovePos, running to the last Grab or FootSound trigger, and chasing target.
 * Each mode sets the agent's destination and passes its desiredVelocity to
 * ThirdPersonCharacter.Move, with speed, animator bools and sound pitch set per mode. A chase
 * starts when a straight path, a first ray hit that is not a Door and a forward view cone all
 * agree. It ends after 500 frames or when Hide reports hiding and the path bends. BgmSetting plays
 * or stops the AudioSource as the stopping flag changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;


namespace UnityStandardAssets.Characters.ThirdPerson
{
    /// <summary>
    /// These attributes make the editor add a NavMeshAgent and ThirdPersonCharacter if they are
    /// missing, which Start relies on.
    /// </summary>
    [RequireComponent(typeof(UnityEngine.AI.NavMeshAgent))]
    [RequireComponent(typeof(ThirdPersonCharacter))]
    public class EnemyMove : MonoBehaviour
    {

        public UnityEngine.AI.NavMeshAgent agent { get; private set; }
        public ThirdPersonCharacter character { get; private set; }     // the character we are controlling
        public Transform target;
        bool chaseMode;
        //移動先の地点情報取得用
        public GameObject[] enemyMovePos;
        /// <summary>
        /// Filled from enemyMovePos in Start; Search picks wander targets by index from it.
        /// </summary>
        public List<GameObject> posList = new List<GameObject>();
        int num;               //移動する場所の配列番号
        /// <summary>
        /// True while walking to posList[num]; false while idling before the next pick.
        /// </summary>
        bool selected;          //場所が選択されたか、つまり移動中か
        NavMeshPath path;

        /// <summary>
        /// Frames spent in a chase, checked against 500 by ChaseModeOff.
        /// </summary>
        float chaseModeOff_count;
        //サウンドを聞いている時フラグ
        bool toSoundMode;
        Vector3 soundPos;
        //隠れ状態取得
        public GameObject cameracontroller;
        Hide hide;

        //サウンド
        AudioSource source;

        //アニメ―ター
        Animator anim;

        //停止時のカウント
        float moveCount;
        /// <summary>
        /// True while idling in Search; BgmSetting stops the sound when it is true and plays it
        /// otherwise.
        /// </summary>
        bool stopping;

        /// <summary>
        /// This pair of flags makes Stop and Play run once per change instead of every frame.
        /// </summary>
        bool bgmStopped;
        bool bgmStarted;
        void Start()
        {
            // get the components on the object we need ( should not be null due to require component so no need to check )
            agent = GetComponentInChildren<UnityEngine.AI.NavMeshAgent>();
            character = GetComponent<ThirdPersonCharacter>();

            // Turning is left to ThirdPersonCharacter.Move, which receives the agent's
            // desiredVelocity.
            agent.updateRotation = false;
            agent.updatePosition = true;

            path = new NavMeshPath();
            hide = cameracontroller.GetComponent<Hide>();

            source = GetComponent<AudioSource>();

            for (int i = 0; i < enemyMovePos.Length; i++)
            {
                posList.Add(enemyMovePos[i]);
            }

            anim = GetComponent<Animator>();
        }


        void Update()
        {
            // ChaseModeOn runs after Search or ToSoundMove, so seeing the player switches to chase
            // at the end of the same frame.
            if (chaseMode != true)
            {
                //通常ー＞追跡
                if(toSoundMode != true)
                {
                    Search();
                }
                //通常ー＞サウンドへ
                else
                {
                    ToSoundMove();
                }
                
                //優先順位でここは最後に
                ChaseModeOn();

            }
            else
            {
                //追跡ー＞通常
                Chase();

                ChaseModeOff();
            }


            //BGM調整
            BgmSetting();

        }

        void Search()
        {
            //未選択なら
            if (selected != true)
            {
                // Counts idle frames; from 0, a point is picked on the 101st frame, since the test
                // is greater than 100.
                moveCount++;
                stopping = true;
                anim.SetBool("Walk", false);
                anim.SetBool("Run", false);

                //一定時間動かなかったら
                if (moveCount > 100)
                {
                    //ランダムに位置取得
                    num = UnityEngine.Random.Range(0, posList.Count);
                    //選択した判定
                    selected = true;
                    stopping = false;
                    moveCount = 0;
                }
            }
            else
            {
                // The destination is set every frame while walking; arriving within 1 unit clears
                // selected and starts a new idle wait.
                agent.SetDestination(posList[num].transform.position);
                character.m_MoveSpeedMultiplier = 0.5f;
                character.m_AnimSpeedMultiplier = 0.5f;
                anim.SetBool("Walk", true);
                anim.SetBool("Run", false);
                source.pitch = 0.7f;
                character.Move(agent.desiredVelocity, false, false);

                //目的地に近づいたら
                if (Vector3.Distance(transform.position, posList[num].transform.position) <= 1f)
                {
                    //未選択とする
                    selected = false;
                }
            }
        }

        void ToSoundMove()
        {
            
            agent.SetDestination(soundPos);
            character.m_MoveSpeedMultiplier = 0.8f;
            character.m_AnimSpeedMultiplier = 0.8f;
            anim.SetBool("Walk", false);
            anim.SetBool("Run", true);
            source.pitch = 1.5f;
            character.Move(agent.desiredVelocity, false, false);

            // Within 5 units of the sound, the enemy drops sound mode and goes back to idling in
            // Search.
            if(Vector3.Distance(transform.position,soundPos) <= 5f)
            {
                toSoundMode =false;
                selected = false;
                chaseMode = false;
                
            }
        }

        void ChaseModeOn()
        {
            //Playerまでの経路を計算
            NavMesh.CalculatePath(transform.position, target.transform.position, NavMesh.AllAreas, path);
            // A path of exactly two corners is a straight line to the player; together with a
            // first ray hit that is not a Door, it is treated as seeing the player.
            var corners = path.corners;
            //Player向きの値
            var dir = (target.transform.position - this.transform.position).normalized;
            //レイを発射
            Ray r = new Ray(this.transform.position, dir);
            RaycastHit hit;
            // A ray that hits nothing within 100 units sees no player.
            if (!Physics.Raycast(r, out hit, 100)) return;
            var hitTag = hit.collider.gameObject.tag;

            //Playerに視覚できるなら
            if (corners.Length == 2 && hitTag != "Door")
            {
                //Playerとの角度をとる。
                var angle = Vector3.Angle(transform.forward,dir);
                // Vector3.Angle returns 0 to 180 degrees, so this accepts a cone of 60 degrees
                // either side of forward.
                if (angle > -60 && angle < 60)
                {
                    chaseMode = true;    //追跡モードON
                    toSoundMode = false; //サウンド追跡モードOFF
                    selected = false;       //随意の位置選択OFF
                    stopping = false;
                }
            }
        }
        //追跡時
        void Chase()
        {
            

            agent.SetDestination(target.transform.position);
            //停止距離ならば動かない
            if (agent.remainingDistance >  agent.stoppingDistance)
            {
                // Within stopping distance the character is not moved this frame, and the animator
                // keeps its last Walk and Run values.
                character.m_MoveSpeedMultiplier = 0.8f;
            character.m_AnimSpeedMultiplier = 0.8f;
            anim.SetBool("Walk", false);
            anim.SetBool("Run", true);
            source.pitch = 1.5f;
            character.Move(agent.desiredVelocity, false, false);
            }
        }
        //ターゲットロストで元に戻る処理
        void ChaseModeOff()
        {
            //Playerまでの経路を計算
            NavMesh.CalculatePath(transform.position, target.transform.position, NavMesh.AllAreas, path);
            var corners = path.corners;

            //2点を前提に考えているので・・
            //corners.Length=1 : Playerとの間に（玄関の)扉がある時
            //corners.Length=2 : Playerが見える時
            //corners.Length=3 : 障害物で見えないが、Playerまで直線経路がある時

            //500カウント数え追跡を外す処理
            chaseModeOff_count ++ ;
            // The limit counts frames from the start of the chase, and sighting the player does
            // not reset it; at 60 frames per second, 500 frames is about 8.3 seconds.
            if(chaseModeOff_count > 500)
            {
                chaseMode = false;      //追跡モードOFF
                chaseModeOff_count = 0;
            }
            //隠れモードが真と、追跡モード中に経路が直線でない時
            if(hide.hideMode == true && corners.Length > 2)
            {
                // Hiding only ends the chase when the path to the player has more than two
                // corners.
                chaseMode = false;      //追跡モードOFF
                chaseModeOff_count = 0;
            }

        }


        /// <summary>
        /// A sound heard during a chase only sets toSoundMode; Update follows it once the chase
        /// ends.
        /// </summary>
        private void OnTriggerEnter(Collider other)
        {
            //サウンド範囲に入ったときの挙動
            if(other.tag == "Grab" || other.tag == "FootSound")
            {
                soundPos = other.transform.position;
                toSoundMode = true;
                selected = false;
                stopping = false;
            }

            
        }

        void BgmSetting()
        {
            //徘徊時
            if (stopping == true)
            {
                if (bgmStopped != true)
                {
                    source.Stop();
                    bgmStopped = true;
                    bgmStarted = false;
                }
            }
            //追いかける時
            else if (bgmStarted != true)
            {
                source.Play();
                bgmStarted = true;
                bgmStopped = false;
            }




        }

        /// <summary>
        /// Replaces the target used by both path checks and by Chase.
        /// </summary>
        public void SetTarget(Transform target)
        {
            this.target = target;
        }

    }
}
