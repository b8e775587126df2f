/*
 * Runs a player character whose play starts after a countdown and whose jumps come from UI
 * buttons, while ground pieces move according to static flags on FloorMove and MarsFloorMove.
 * Collision callbacks branch on the other object's name. Depending on the name, they move the
 * player back to the object named "playerStartPoint", fill the slider image, open the add-hole,
 * success or failure panel, or hide the player and drop a substitute body in its place. Button
 * handlers such as StartPoint, PlayAngin, StartGame, CrashHole and MoveToMars restore the
 * positions, sprites and flags captured in Start or held statically by MarsFloorMove, so Start
 * must run before any reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using UnityEngine.SceneManagement;
public class PlayerMove : MonoBehaviour    //玩家移动脚本
{
    /// <summary>
    /// Set in Awake; if several PlayerMove components exist, the last one to wake is the one other
    /// scripts reach.
    /// </summary>
    public static PlayerMove instance;

    /// <summary>
    /// Indices 0 and 1 are reset by PlayAngin and by the stonemiddle hit, and indices 2 to 4 by
    /// CrashStone and CrashHole, so the array needs at least five entries.
    /// </summary>
    public Transform[] floors;//0-火星,1-木星,2,3-火星

    public Transform startPoint;            //角色起始点

    public Transform startGame;             //父物体

    public GameObject gameMenu;             //选择关卡面板
    public GameObject moon;                 //月亮的父物体
    /// <summary>
    /// Only the first Jump press after a reset applies force, so extra taps in the air do nothing
    /// until a floor landing or a crash sets this back to 0.
    /// </summary>
    int clickCount;//点击次数
    float timer;
    public Text timeText;//倒计时
    /// <summary>
    /// Static, so the countdown flag is shared by all instances and is also written by StartPoint
    /// and PlayAngin.
    /// </summary>
    public static bool startTime;
    bool onFloor;
    public Image slider;

    public Transform playerSubstitute;//火星死亡后的父物体
    public Transform playerSubstitute1;//木星死亡后的父物体
    /// <summary>
    /// Gates the stoneforward branch; a hai hit clears it and a hole hit sets it again.
    /// </summary>
    public static bool isHai = true;
    Transform startParent;//角色起始父物体
    /// <summary>
    /// Counts stoneforward hits; the player is moved back only when the count is exactly 1. Jump
    /// and a floor landing zero it, and a hai hit sets it to 100 so later stoneforward hits do not
    /// move the player until the next Jump.
    /// </summary>
    int isBUG;//坠落时判断

    public Transform smallStone;//小石头
    public Transform middleStone;//中石头
    public Transform bigStone;//大石头
    public GameObject failedMenu;//失败面板
    public GameObject successfulMenu;//成功面板

    [HideInInspector]
    public Vector3 playerSubstituteStartPos;//火星提起坐标
    [HideInInspector]
    public Vector3 playerSubstituteStartPos1;//木星提起坐标

    public Button jump;                 //木星两个独特的按钮
    public Button speedCut;
    public Button jump1;                //火星两个独特的按钮
    public Button speedCut1;

    public Transform[] holes;
    public GameObject addHoleMenu;

    public AudioClip[] clip; //0-“我去捡点陨石”打桩地;1-我捡到啦,挺轻的，gogogo即将成功时，前方出现陨石坑

    GameObject voice;
    AudioSource bgMusic;

    public GameObject moveMars;



    public GameObject hai;
    public GameObject getLost;
    public GameObject timeCount;
    public GameObject crashHole;

    public Transform marsProbe;
    public Transform movePoint;

    public GameObject moveDeepSpace;

    Vector3 startFloor1Pos;
    Vector3 startFloor2Pos;
    /// <summary>
    /// Whole seconds left in the countdown: 3, then 2, then 1, then 0 after about three seconds,
    /// when control is handed to the player.
    /// </summary>
    int totalTime = 3;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        // Captured before anything moves so that the stonemiddle collision can put these floors
        // back; PlayAngin uses FloorMove.startPos instead.
        startFloor1Pos = floors[0].localPosition;
        startFloor2Pos = floors[1].localPosition;
        timeText.text = totalTime.ToString();
        playerSubstituteStartPos = playerSubstitute.localPosition;
        playerSubstituteStartPos1 = playerSubstitute1.localPosition;
        // Objects named "Voice" and "BGMusic" must exist and be active when Start runs, or the
        // later GetComponent calls fail on a null reference.
        voice = GameObject.Find("Voice");
        bgMusic = GameObject.Find("BGMusic").GetComponent<AudioSource>();
    }

    private void Update()
    {
        if (startTime)
        {
            // Resetting the timer to 0 instead of subtracting 1 drops the leftover fraction, so
            // each tick lasts a frame or so longer than a second.
            timer += Time.deltaTime;
            if (timer >= 1)
            {
                timer = 0;
                totalTime--;
                timeText.text = totalTime.ToString();
            }
            if (totalTime <= 0)//为0后将bool置false,给予角色点击能力,
            {
                startTime = false;
                // Toggling the Button component's enabled flag is what makes the buttons respond
                // again, as the comment above StartPoint notes.
                jump.enabled = true;
                speedCut.enabled = true;
                timeText.gameObject.SetActive(false);
                FloorMove.move = true;
                GetComponent<Animator>().enabled = true;
                GameObject.Find("BGMusic").GetComponent<AudioSource>().enabled = true;
            }
        }
    }

    //开始按钮:点击后角色出现，父物体地面显示，airBump,speedCut功能生效(需禁用再启用才生效)，地面开始移动...
    public void StartPoint()
    {
        // While the voice clip is playing, the start button does nothing, so narration cannot be
        // skipped.
        if (voice.GetComponent<AudioSource>().isPlaying)
        {

        }
        else
        {
            // The player is placed first, and physics is turned on only after that.
            transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
            startTime = true;
            GetComponent<Rigidbody2D>().simulated = true;
            startGame.gameObject.SetActive(true);
            gameMenu.SetActive(false);
        }
    }

    //触发器:进入起始点地面后,顺风车开启且角色还在水平位移时角色开始下落
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.name == "ding")
        {
            // Jump makes the collider a trigger so the player passes through objects; touching
            // "ding" makes it solid again so the player can land.
            GetComponent<CapsuleCollider2D>().isTrigger = false;
        }
    }


    private void OnCollisionEnter2D(Collision2D other)
    {
        //碰撞器:角色与顺风车的青色石头碰撞,地面停止->角色下落
        if (other.transform.name == "stoneforward" && isHai)
        {
            isBUG++;//看消掉没有
            // While SpeedCut.speedCutMove is set, the hit has no effect; otherwise the floor stops
            // and, on the first hit only, the player goes back to the start point.
            if (SpeedCut.speedCutMove)//没有消掉下落一次角色回到起始点下面
            {
            }
            else
            {
                FloorMove.move = false;
                if (isBUG == 1)
                {
                    transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;

                }
            }

        }

        //触发器:角色与顺风车的最高处地面碰撞,两地面回到起始    (主题:木星)
        if (other.transform.name == "stonemiddle")
        {
            // These are the positions saved in Start.
            floors[0].localPosition = startFloor1Pos;
            floors[1].localPosition = startFloor2Pos;

            transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
        }

        //碰撞器:角色与顺风车上的白色碰撞,角色回起始
        if (other.transform.name == "floor" && onFloor)
        {
            clickCount = 0;
            isBUG = 0;
            GetComponent<Animator>().enabled = true;
            onFloor = false;
            transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
        }



        //碰撞器:角色与海碰撞,海消失,进度增加,达到条件时弹出面板
        if (other.transform.name == "hai")
        {
            FloorMove.move = true;

            GetComponent<Animator>().enabled = true;
            other.gameObject.SetActive(false);
            // Each hai adds 0.1 from 0, so the 0.7 check is reached around the seventh hit and the
            // 1 check around the tenth; float rounding can shift this by one hit.
            slider.fillAmount += 0.1f;

            bigStone.gameObject.SetActive(false);
            smallStone.gameObject.SetActive(false);
            middleStone.gameObject.SetActive(true);
            // The add-hole prompt shows only while holes[1] is hidden; StartGame shows holes[1],
            // so the prompt appears once per run until PlayAngin hides the holes again.
            if (slider.fillAmount >= 0.7f && !holes[1].gameObject.activeSelf)
            {
                FloorMove.move = false;
                bgMusic.volume = 0.5f;
                voice.GetComponent<AudioSource>().clip = clip[0];
                voice.GetComponent<AudioSource>().Play();
                addHoleMenu.SetActive(true);
                GetComponent<Animator>().enabled = false;
            }
            // Image clamps fillAmount to 1, so this check is reached once the bar is full.
            if (slider.fillAmount >= 1)
            {
                GetComponent<Animator>().enabled = false;
                bgMusic.volume = 0.5f;
                voice.GetComponent<AudioSource>().clip = clip[1];
                voice.GetComponent<AudioSource>().Play();
                successfulMenu.SetActive(true);
                FloorMove.move = false;
            }
            isHai = false;
            isBUG = 100;
        }
        //碰撞器:角色与木星陨石坑碰撞,角色死亡,木星倒退->按钮
        if (other.transform.name == "hole")
        {
            // The substitute body takes the player's place; the 0.01 second DOMove moves it to the
            // start point in world space almost at once.
            isHai = true;
            GetComponent<Animator>().enabled = false;
            // Deactivating this object stops Update and collisions here until PlayAngin turns it
            // back on.
            gameObject.SetActive(false);
            FloorMove.move = false;
            playerSubstitute.GetComponent<Rigidbody2D>().simulated = true;
            playerSubstitute.gameObject.SetActive(true);
            playerSubstitute.DOMove(GameObject.Find("playerStartPoint").transform.position, 0.01f);
            failedMenu.SetActive(true);
        }


        //碰撞器:角色与顺风车上的白色碰撞,角色回起始
        if (other.transform.name == "marsstone")
        {
            MarsFloorMove.moveCount = 0;
            speedCut1.enabled = false;//不可点击
            jump1.enabled = false;//不可点击
            GetComponent<Animator>().enabled = false;
            MarsFloorMove.moveFloor = false;
            MarsFloorMove.moveCount = 0;
            // The Mars stone crash waits two seconds in CrashStone with the buttons off, then
            // resets the Mars floors and restarts the TimeCount countdown.
            StartCoroutine(CrashStone());
        }
        // Mars counterpart of the hole branch; it uses playerSubstitute1, and the CrashHole button
        // undoes it.
        if (other.transform.name == "marshole")
        {
            MarsFloorMove.moveCount = 0;
            speedCut1.enabled = false;//不可点击
            jump1.enabled = false;
            crashHole.SetActive(true);
            MarsFloorMove.moveFloor = false;
            GetComponent<Animator>().enabled = false;
            GetComponent<Rigidbody2D>().simulated = false;//关
            gameObject.SetActive(false);
            FloorMove.move = false;
            playerSubstitute1.GetComponent<Rigidbody2D>().simulated = true;
            playerSubstitute1.gameObject.SetActive(true);
            playerSubstitute1.DOMove(GameObject.Find("playerStartPoint").transform.position, 0.01f);
            failedMenu.SetActive(true);
            onFloor = false;
        }
        //碰撞器:角色与顺风车上的白色碰撞,角色回起始
        if (other.transform.name == "marsfloor" && onFloor)
        {
            clickCount = 0;
            GetComponent<Animator>().enabled = true;
            onFloor = false;
            transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
        }


    }
    //碰撞持续(探测器)
    private void OnCollisionStay2D(Collision2D other)
    {
        // Using Stay instead of Enter lets this fire on any physics step spent touching marsfloor
        // once MarsFloorMove.moveCount is exactly 7.
        if (other.transform.name == "marsfloor" && MarsFloorMove.moveCount == 7)
        {
            MarsFloorMove.moveFloor = false;
            MarsFloorMove.marsFloorSpeed = 0;
            GetComponent<Animator>().enabled = false;
            MarsFloorMove.moveCount = 0;
            // moveCount is zeroed first so the next Stay call does not start the probe coroutine
            // again.
            StartCoroutine(MarsProbe());
        }
    }

    private void OnCollisionExit2D(Collision2D other)
    {
        // Leaving stoneforward restarts the floor, clears speedCutMove and arms onFloor for the
        // next floor landing.
        if (other.transform.name == "stoneforward")
        {
            FloorMove.move = true;
            SpeedCut.speedCutMove = false;
            onFloor = true;
        }

        if (other.transform.name == "stone")
        {
            onFloor = true;
        }
    }
    public void Jump()
    {
        // A press clears the stoneforward hit count, so the next stoneforward hit can move the
        // player back again.
        isBUG = 0;
        clickCount++;
        if (clickCount == 1)
        {
            FloorMove.move = true;
            // A single AddForce call with the default Force mode gives one upward push of 800.
            GetComponent<Rigidbody2D>().AddForce(Vector3.up * 800);
            GetComponent<Animator>().enabled = false;
            GetComponent<CapsuleCollider2D>().isTrigger = true;
            onFloor = true;
        }
    }
    /// <summary>
    /// Coroutine run when the player hits marsstone: it shows getLost for two seconds, then
    /// restores the Mars stage.
    /// </summary>
    IEnumerator CrashStone()
    {
        clickCount = 0;//点击次数清零
        onFloor = false;
        getLost.SetActive(true);
        yield return new WaitForSeconds(2);
        getLost.SetActive(false);
        // startPos1 goes to floors[2] and startPos to floors[3]; swapping them would put each
        // floor where the other began.
        floors[2].localPosition = MarsFloorMove.startPos1;//回起始,头生星地面
        floors[3].localPosition = MarsFloorMove.startPos;//回起始,牵牛星地面
        //将左右两块的碰撞器移到开始的位置
        floors[2].GetChild(0).GetComponent<BoxCollider2D>().offset = MarsFloorMove.listPos[0];
        floors[2].GetChild(1).GetComponent<BoxCollider2D>().offset = MarsFloorMove.listPos[1];
        //开始更换头生星上的地
        floors[2].GetComponent<Image>().sprite = MarsFloorMove.listSprite[0];
        floors[3].GetComponent<Image>().sprite = MarsFloorMove.listSprite[0];//将地面换到牵牛星
        floors[4].GetComponent<Image>().sprite = MarsFloorMove.listSprite[0];
        floors[2].GetChild(0).GetComponent<Image>().sprite = MarsFloorMove.listSprite[1];
        floors[2].GetChild(1).GetComponent<Image>().sprite = MarsFloorMove.listSprite[1];
        floors[2].GetChild(3).GetComponent<Image>().sprite = MarsFloorMove.listSprite[2];//将块儿换成上
        floors[2].GetChild(4).GetComponent<Image>().sprite = MarsFloorMove.listSprite[2];
        floors[3].GetChild(1).GetComponent<Image>().sprite = MarsFloorMove.listSprite[3];
        transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;//回起始
        GetComponent<Animator>().enabled = false;
        GetComponent<Rigidbody2D>().simulated = true;
        // TimeCount runs its own countdown, separate from totalTime in this script.
        TimeCount.totalTime = 3;
        TimeCount.startTime = true;
        timeCount.GetComponent<Text>().text = "3";
        timeCount.SetActive(true);
    }
    /// <summary>
    /// Button handler after a marshole failure: it does the same resets as CrashStone without the
    /// delay, and also puts playerSubstitute1 back.
    /// </summary>
    public void CrashHole()
    {
        clickCount = 0;//点击次数清零
        onFloor = false;
        GetComponent<Rigidbody2D>().simulated = true;
        floors[2].localPosition = MarsFloorMove.startPos1;//回起始,头生星地面
        floors[3].localPosition = MarsFloorMove.startPos;//回起始,牵牛星地面
        //将左右两块的碰撞器移到开始的位置
        floors[2].GetChild(0).GetComponent<BoxCollider2D>().offset = MarsFloorMove.listPos[0];
        floors[2].GetChild(1).GetComponent<BoxCollider2D>().offset = MarsFloorMove.listPos[1];
        //开始更换头生星上的地
        floors[2].GetComponent<Image>().sprite = MarsFloorMove.listSprite[0];
        floors[3].GetComponent<Image>().sprite = MarsFloorMove.listSprite[0];//将地面换到牵牛星
        floors[4].GetComponent<Image>().sprite = MarsFloorMove.listSprite[0];
        floors[2].GetChild(0).GetComponent<Image>().sprite = MarsFloorMove.listSprite[1];
        floors[2].GetChild(1).GetComponent<Image>().sprite = MarsFloorMove.listSprite[1];
        floors[2].GetChild(3).GetComponent<Image>().sprite = MarsFloorMove.listSprite[2];//将块儿换成上
        floors[2].GetChild(4).GetComponent<Image>().sprite = MarsFloorMove.listSprite[2];
        floors[3].GetChild(1).GetComponent<Image>().sprite = MarsFloorMove.listSprite[3];//将地面换到牵牛星
                                                                                          //回起始
        transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
        GetComponent<Animator>().enabled = false;
        TimeCount.totalTime = 3;
        TimeCount.startTime = true;
        timeCount.GetComponent<Text>().text = "3";
        timeCount.SetActive(true);

        playerSubstitute1.gameObject.SetActive(false);
        // The substitute is reparented to floors[2] before its local position is set, so the saved
        // position is read relative to that floor.
        playerSubstitute1.SetParent(floors[2]);//死亡后的父物体回地面
        playerSubstitute1.localPosition = playerSubstituteStartPos1;
        playerSubstitute1.GetComponent<Rigidbody2D>().simulated = false;
        GetComponent<CapsuleCollider2D>().isTrigger = false;
        transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
        // The method runs even while this object is inactive, so turning it back on last brings
        // Update and collisions back only after every reset.
        gameObject.SetActive(true);
    }
    /// <summary>
    /// Resets the first stage after a failure: it restores the floors, the substitute, the stones,
    /// the slider and the holes, then restarts the countdown.
    /// </summary>
    public void PlayAngin()
    {
        FloorMove.move = false;
        hai.SetActive(true);
        bgMusic.volume = 1;
        jump.enabled = false;//禁用
        speedCut.enabled = false;//禁用
        clickCount = 0;//点击次数清零
        onFloor = false;
        playerSubstitute.gameObject.SetActive(false);
        // Reparented to floors[1] before its local position is restored from the value saved in
        // Start.
        playerSubstitute.SetParent(floors[1]);//死亡后的父物体回地面
        playerSubstitute.localPosition = playerSubstituteStartPos;
        playerSubstitute.GetComponent<Rigidbody2D>().simulated = false;
        GetComponent<CapsuleCollider2D>().isTrigger = false;
        transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
        gameObject.SetActive(true);
        floors[0].localPosition = FloorMove.startPos;
        floors[1].localPosition = FloorMove.startPos1;
        GetComponent<Animator>().enabled = false;
        totalTime = 3;
        timeText.text = totalTime.ToString();
        // The jump and speed buttons stay disabled until Update finishes this countdown and
        // enables them again.
        startTime = true;
        slider.fillAmount = 0;
        timeText.gameObject.SetActive(true);
        bigStone.gameObject.SetActive(true);
        smallStone.gameObject.SetActive(false);
        middleStone.gameObject.SetActive(false);
        // Needs at least four holes.
        holes[0].gameObject.SetActive(false);
        holes[1].gameObject.SetActive(false);
        holes[2].gameObject.SetActive(false);
        holes[3].gameObject.SetActive(false);
    }
    /// <summary>
    /// Resumes play after the add-hole prompt; showing holes[1] also stops the prompt from opening
    /// again.
    /// </summary>
    public void StartGame()
    {
        if (!voice.GetComponent<AudioSource>().isPlaying)
        {
            bgMusic.volume = 1;
            GetComponent<Animator>().enabled = true;
            FloorMove.move = true;
            holes[1].gameObject.SetActive(true);
            holes[3].gameObject.SetActive(true);
            addHoleMenu.SetActive(false);
        }
    }
    /// <summary>
    /// Moves on from the success panel: the player and stage are hidden and moveMars is shown,
    /// unless the voice clip is still playing.
    /// </summary>
    public void MoveToMars()
    {
        if (!voice.GetComponent<AudioSource>().isPlaying)
        {
            bgMusic.volume = 1;
            GetComponent<Animator>().enabled = false;
            onFloor = false;
            transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
            startGame.gameObject.SetActive(false);
            gameObject.SetActive(false);
            successfulMenu.SetActive(false);
            moveMars.SetActive(true);


        }
    }
    public void RecoverPosition()
    {
        transform.localPosition = GameObject.Find("playerStartPoint").transform.localPosition;
    }
    /// <summary>
    /// The one-second wait matches the one-second tween, so moveDeepSpace appears as the probe
    /// arrives at movePoint.
    /// </summary>
    IEnumerator MarsProbe()
    {
        marsProbe.DOMove(movePoint.position, 1);
        yield return new WaitForSeconds(1);
        moveDeepSpace.SetActive(true);
    }
}
