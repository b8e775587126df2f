/*
 * Checks the rocket and shuttle assembly screens and the launch that follows. Each assembly test
 * builds slots tagged part0, part1 and so on, each with a hidden placed child, plus parts to drop
 * on them, and then feeds drags and trigger contacts by hand. The launch test clicks assembleover
 * and times the shrinking of the ship to its point, the movie request, the camera switch and the
 * hover scaling.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class AssemblyTests : GameTest
{
    [Fact]
    public void RocketPartsSnapBackAndArePlacedOnlyOnTheirOwnSlotUntilAllFiveShowTheNextStep()
    {
        Transform canvas = Make("Canvas").transform;
        Transform slots = Make("assembleRockets", canvas).transform;
        GameObject ready = Hidden("readyassemebleship", canvas);
        // The base is child 0, so slot i is child i + 1 of slots in the checks below.
        Make("base", slots);
        AssembleRocket[] parts = new AssembleRocket[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject slot = Make("slot" + i, slots);
            slot.tag = "part" + i;
            Hidden("placed", slot.transform);
            parts[i] = Add<AssembleRocket>("part" + i, canvas);
            // Each part starts at local x -100, stacked 50 apart, and a dropped part must return
            // to that spot.
            parts[i].transform.localPosition = new Vector3(-100, 50 * i, 0);
        }
        Run(Frame);

        parts[0].OnBeginDrag(new PointerEventData());
        // Dragging puts the part at the mouse, world x 600; ending the drag away from any slot
        // sends it back to local x -100.
        Input.mousePosition = new Vector3(600, 400, 0);
        parts[0].OnDrag(new PointerEventData());
        Assert.Equal(600, parts[0].transform.position.x);
        parts[0].OnEndDrag(new PointerEventData());
        Assert.Equal(-100, parts[0].transform.localPosition.x);

        // Part 0 dropped on the slot tagged part1 is refused: the part stays shown and that slot's
        // placed marker stays hidden.
        Enter(parts[0], slots.GetChild(2).gameObject);
        Assert.True(parts[0].gameObject.activeSelf);
        Assert.False(slots.GetChild(2).GetChild(0).gameObject.activeSelf);
        // Each correct placement hides the part and shows its marker, and the ready panel appears
        // only after the fifth.
        for (int i = 0; i < 5; i++)
        {
            Assert.False(ready.activeSelf);
            Enter(parts[i], slots.GetChild(i + 1).gameObject);
            Assert.False(parts[i].gameObject.activeSelf);
            Assert.True(slots.GetChild(i + 1).GetChild(0).gameObject.activeSelf);
        }
        Assert.True(ready.activeSelf);
    }

    [Fact]
    public void ThirdPlacedShuttlePartShowsTheRocketAndAssembleOver()
    {
        Transform canvas = Make("Canvas").transform;
        // Unlike the rocket slots, these have no base child, so slot i is child i of airship.
        Transform airship = Make("airship", Make("assembleairship", canvas).transform).transform;
        GameObject over = Hidden("assembleover", canvas);
        GameObject panel = Make("parts", canvas);
        GameObject rocket = Hidden("rocket");
        for (int i = 0; i < 3; i++)
        {
            GameObject slot = Make("slot" + i, airship);
            slot.tag = "part" + i;
            Hidden("placed", slot.transform);
            Add<AssembleShip>("part" + i, panel.transform).rocket = rocket;
        }
        Run(Frame);
        // The rocket must stay hidden through the first two placements; the third shows it, hides
        // the parts panel and shows assembleover.
        for (int i = 0; i < 3; i++)
        {
            Assert.False(rocket.activeSelf);
            Enter(panel.transform.GetChild(i), airship.GetChild(i).gameObject);
        }
        Assert.True(rocket.activeSelf);
        Assert.False(panel.activeSelf);
        Assert.True(over.activeSelf);
    }

    [Fact]
    public void LaunchShrinksTheShipToThePointThenAsksForTheMovieAndShowsDocking()
    {
        AudioSource voice = Voice("Voice", 2);
        AudioSource voice1 = Voice("Voice1", 2);
        ChangeScale launch = Add<ChangeScale>("launch");
        launch.canvas = Make("Canvas", null, typeof(Canvas));
        launch.uiCamera = Hidden("UICamera");
        launch.point = Make("point").transform;
        launch.point.localPosition = new Vector3(300, 200, 0);
        launch.airShip = Make("airShip").transform;
        launch.assembleover = Add<Button>("assembleover");
        launch.shipMenu = Make("shipMenu");
        launch.duijieBtn = Hidden("duijieBtn");
        ChangeScale1 hover = Add<ChangeScale1>("hover");
        Grasp grasp = Add<Grasp>("grasp");
        Make("hand", grasp.transform);
        Run(Frame);

        // Clicking starts the 2 s voice at once; the movie is not yet requested at 2.9 s but is by
        // 3.1 s, when the ship has shrunk to scale 0 at the point's x of 300.
        launch.assembleover.onClick.Invoke();
        Assert.True(voice.isPlaying);
        Run(2.9f);
        Assert.Null(Handheld.movie);
        Assert.InRange(grasp.transform.GetChild(0).localScale.x, 0.4f, 0.41f);
        Run(0.2f);
        Assert.Equal("launch.mp4", Handheld.movie);
        Assert.Equal(0, launch.airShip.localScale.x);
        Assert.Equal(300, launch.airShip.position.x, 3);
        Assert.False(launch.shipMenu.activeSelf);
        Assert.True(launch.duijieBtn.activeSelf);

        // OpenUICamera shows the camera, switches the canvas to ScreenSpaceCamera and plays the
        // second voice.
        launch.OpenUICamera();
        Assert.True(launch.uiCamera.activeSelf);
        Assert.Equal(RenderMode.ScreenSpaceCamera, launch.canvas.GetComponent<Canvas>().renderMode);
        Assert.True(voice1.isPlaying);

        // Over 0.25 s the hover scale grows to 1.68 on enter and drops back to 1.48 on exit, a
        // difference of 0.2.
        hover.OnPointerEnter(new PointerEventData());
        Run(0.25f);
        Assert.Equal(1.68f, hover.transform.localScale.x, 3);
        hover.OnPointerExit(new PointerEventData());
        Run(0.25f);
        Assert.Equal(1.48f, hover.transform.localScale.x, 3);
    }
}
