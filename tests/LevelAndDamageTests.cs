/*
 * Drives the level start screen and the two damage controllers against cars built from the same
 * parts. Vehicle makes an inactive car holding all four controller variants, each disabled, plus a
 * GameOver child; Build picks one variant by index, adds the matching damage controller, wires its
 * body mesh, stock mesh and repair UI, then activates it. Damage lives in PlayerPrefs under a key
 * per car, so a rebuilt car picks up what the one before it saved. Dispose resets the static level
 * and obstacle flag that tests change, and Hit sends one fixed three-point collision.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelAndDamageTests : EngineTest, System.IDisposable
{
    /// <summary>
    /// Four vertices on the x and z axes at distance 1; Tris and Uv go with them so the reload test
    /// can show that only positions change.
    /// </summary>
    static readonly Vector3[] Stock = { new Vector3(1, 0, 0), new Vector3(-1, 0, 0), new Vector3(0, 0, 1), new Vector3(0, 0, -1) };
    static readonly int[] Tris = { 0, 2, 1, 0, 1, 3 };
    static readonly Vector2[] Uv = { new Vector2(0, 1), new Vector2(1, 0), new Vector2(1, 1), new Vector2(0.5f, 0) };
    GameObject car, btn;
    /// <summary>
    /// dynamic lets Build assign the same member names on whichever of the two damage controller
    /// classes it added.
    /// </summary>
    dynamic dmg;
    CarControlCSNew ctl;
    MeshFilter body;

    public void Dispose()
    {
        GameLoader.CurretnLevel = 1;
        GameOver.isTouchtoBarri = false;
    }

    static GameObject Vehicle()
    {
        // Created inactive so every component is attached and configured before any of its
        // start-up code runs.
        GameObject v = Make("Vehicl", null, false);
        v.AddComponent<Rigidbody>();
        v.AddComponent<CarControlCSNew>().enabled = false;
        v.AddComponent<CarControlCS_2>().enabled = false;
        v.AddComponent<CarControlCs_3>().enabled = false;
        v.AddComponent<CarControlCs_4>().enabled = false;
        Make("Colli_", v).AddComponent<GameOver>();
        return v;
    }

    /// <summary>
    /// Array order matches UIWeaponSelection.selectWeapon values 0 to 3.
    /// </summary>
    static CarControlCSNew[] Controllers(GameObject v) => new CarControlCSNew[] { v.GetComponent<CarControlCSNew>(), v.GetComponent<CarControlCS_2>(), v.GetComponent<CarControlCs_3>(), v.GetComponent<CarControlCs_4>() };

    static Mesh StockMesh() => new Mesh { vertices = Stock, triangles = Tris, uv = Uv };

    /// <summary>
    /// Any index other than 0 uses the second car's key.
    /// </summary>
    static string Key(int c) => c == 0 ? PPs.PPDamageValCar_1 : PPs.PPDamageValCar_2;

    void Build(int c)
    {
        UIWeaponSelection.selectWeapon = c;
        car = Vehicle();
        ctl = Controllers(car)[c];
        // The cast to MonoBehaviour gives both branches of the conditional one type.
        dmg = c == 0 ? car.AddComponent<VehicleDamageController>() : (MonoBehaviour)car.AddComponent<VehicleDamageController_1>();
        body = Make("Body", car).AddComponent<MeshFilter>();
        body.mesh = StockMesh();
        btn = Make("Repair");
        btn.AddComponent<Animation>();
        dmg.DeformMeshes = new[] { body };
        dmg.mesh_Defaultmain = StockMesh();
        dmg.btn_Repair = btn;
        dmg.ani_Repair = new AnimationClip();
        dmg.Repair_Dialog = Make("Dialog");
        dmg.RepairPop_Up = Make("PopUp");
        car.SetActive(true);
        Engine.Frame();
    }

    /// <summary>
    /// Two contacts sit 0.2 beyond the +x and -x vertices with normals pointing back inward; the
    /// third lies 9 units ahead, well clear of the mesh; relative speed is 6 along z.
    /// </summary>
    void Hit() => car.SendMessage("OnCollisionEnter", new Collision
    {
        relativeVelocity = new Vector3(0, 0, 6),
        contacts = new[]
        {
            new ContactPoint { point = new Vector3(1.2f, 0, 0), normal = -Vector3.right },
            new ContactPoint { point = new Vector3(-1.2f, 0, 0), normal = Vector3.right },
            new ContactPoint { point = new Vector3(0, 0, 9f), normal = Vector3.forward }
        }
    });

    [Theory]
    [InlineData(1, 0, "5", "02:00")]
    [InlineData(4, 1, "4", "01:50")]
    [InlineData(7, 2, "3", "01:30")]
    [InlineData(10, 3, "2", "01:20")]
    public void StartScreenShowsLevelDataAndTouchStartsTheChosenCar(int level, int chosen, string clashes, string time)
    {
        // Levels 1, 4, 7 and 10 are expected to show 5, 4, 3 and 2 allowed clashes and park times
        // of 2:00, 1:50, 1:30 and 1:20.
        GameLoader.CurretnLevel = level;
        UIWeaponSelection.selectWeapon = chosen;
        GameObject v = Vehicle();
        v.SetActive(true);
        GameOver over = v.transform.Find("Colli_").GetComponent<GameOver>();
        GameObject input = Make("CanvasInput");
        GameObject screen = Make("StartScreen");
        GamePlayStart_ s = screen.AddComponent<GamePlayStart_>();
        s.can_input = input;
        s.txtLevel = Make("Level", screen).AddComponent<Text>();
        s.txtDrive = Make("Drive", screen).AddComponent<Text>();
        s.txtTime = Make("Time", screen).AddComponent<Text>();
        // Until the screen is touched the input canvas, the obstacle check and all four
        // controllers stay off.
        Engine.Run(0.1f);
        Assert.False(input.activeSelf);
        Assert.False(over.enabled);
        Assert.Equal(level.ToString(), s.txtLevel.text);
        Assert.Equal("Car can bear Maximum " + clashes + " clash", s.txtDrive.text);
        Assert.Equal("Park car within " + time + " to get full earning", s.txtTime.text);
        Assert.All(Controllers(v), c => Assert.False(c.enabled));
        s.TouchtoStart();
        Engine.Frame();
        Assert.True(input.activeSelf);
        Assert.True(over.enabled);
        Assert.False(screen.activeSelf);
        // After TouchtoStart exactly one controller, the chosen one, is enabled.
        Assert.Equal(Enumerable.Range(0, 4).Select(i => i == chosen), Controllers(v).Select(c => c.enabled));
    }

    [Theory]
    [InlineData(0, 70f)]
    [InlineData(1, 75f)]
    public void HitDentsAtEachContactAddsDamageAndRepairRestoresStock(int c, float stockSpeed)
    {
        Build(c);
        Hit();
        Vector3[] v = body.mesh.vertices;
        // Only the two side vertices move, each 0.066 toward the centre; the far contact leaves
        // the z-axis vertices as they were, and the saved damage becomes 12.
        Assert.Equal(0.934, v[0].x, 3);
        Assert.Equal(-0.934, v[1].x, 3);
        Assert.Equal(Stock.Skip(2), v.Skip(2));
        Assert.Equal(12, PlayerPrefs.GetFloat(Key(c)), 3);
        // One more frame passes before the repair button, its "Repair_Ani" animation and the top
        // speed of 60 appear, 12 falling in the 10 to 15 band.
        Engine.Frame();
        Assert.True(btn.activeSelf);
        Assert.Equal("Repair_Ani", btn.GetComponent<Animation>().playing);
        Assert.Equal(60f, ctl.maxSpeed);
        // Repair restores the stock vertices, zeroes the saved value, hides the button, and puts
        // back the stock top speed (70 for car 0, 75 for car 1) and centre of gravity.
        dmg.Repair(true);
        Engine.Frame();
        Assert.Equal(Stock, body.mesh.vertices);
        Assert.Equal(0f, PlayerPrefs.GetFloat(Key(c)));
        Assert.False(btn.activeSelf);
        Assert.Equal(stockSpeed, ctl.maxSpeed);
        Assert.Equal(new Vector3(0, -0.3f, 0), ctl.centerOfGravity);
    }

    [Theory]
    [InlineData(0, false)]
    [InlineData(1, false)]
    [InlineData(0, true)]
    [InlineData(1, true)]
    public void NextStartLoadsTheSavedBody(int c, bool repaired)
    {
        Build(c);
        Hit();
        Vector3[] dented = body.mesh.vertices;
        if (repaired)
            dmg.Repair(true);
        // The second Build reads what the first car saved: dented vertices if left damaged, stock
        // ones after Repair; triangles and UVs come back unchanged either way.
        Object.Destroy(car);
        Build(c);
        Assert.Equal(repaired ? Stock : dented, body.mesh.vertices);
        Assert.Equal(Tris, body.mesh.triangles);
        Assert.Equal(Uv, body.mesh.uv);
    }

    [Theory]
    [InlineData(0, 9.9f, 70f, 0f, -0.3f)]
    [InlineData(0, 10f, 60f, 0.4f, -0.4f)]
    [InlineData(0, 14.9f, 60f, 0.4f, -0.4f)]
    [InlineData(0, 15f, 50f, 0.5f, -0.4f)]
    [InlineData(0, 19.9f, 50f, 0.5f, -0.4f)]
    [InlineData(0, 20f, 40f, 0.53f, -0.5f)]
    [InlineData(0, 21.9f, 40f, 0.53f, -0.5f)]
    [InlineData(0, 22f, 30f, 0.6f, -0.6f)]
    [InlineData(1, 9.9f, 75f, 0f, -0.3f)]
    [InlineData(1, 10f, 60f, 0.4f, -0.4f)]
    [InlineData(1, 14.9f, 60f, 0.4f, -0.4f)]
    [InlineData(1, 15f, 50f, 0.5f, -0.4f)]
    [InlineData(1, 19.9f, 50f, 0.5f, -0.4f)]
    [InlineData(1, 20f, 40f, 0.53f, -0.5f)]
    [InlineData(1, 21.9f, 40f, 0.53f, -0.5f)]
    [InlineData(1, 22f, 30f, 0.6f, -0.6f)]
    public void DamageBandsSetTopSpeedAndCentreOfGravity(int c, float damage, float speed, float x, float y)
    {
        Build(c);
        // Bands start at 10, 15, 20 and 22 and include their lower bound, so 9.9 keeps stock speed
        // while 10 drops to 60; the centre of gravity uses the same value for x and z.
        PlayerPrefs.SetFloat(Key(c), damage);
        Engine.Frame();
        Assert.Equal(speed, ctl.maxSpeed);
        Assert.Equal(new Vector3(x, y, x), ctl.centerOfGravity);
    }

    [Theory]
    [InlineData(0, 4.9f, null, true, false)]
    [InlineData(0, 5f, null, true, true)]
    [InlineData(1, 5f, null, true, true)]
    [InlineData(0, 5f, "Obstacls", true, false)]
    [InlineData(1, 5f, "Obstacls", true, false)]
    [InlineData(0, 5f, "Obstacls", false, true)]
    [InlineData(0, 5f, "Untagged", true, true)]
    public void RepairButtonFromDamage5UntilAnObstacleIsTouched(int c, float damage, string touched, bool watching, bool shown)
    {
        // From damage 5 the button shows, 4.9 does not; an enabled GameOver touched by an
        // "Obstacls" collider hides it, while a disabled one or another tag leaves it shown.
        GameOver.isTouchtoBarri = true;
        PlayerPrefs.SetFloat(Key(c), damage);
        Build(c);
        GameObject colli = car.transform.Find("Colli_").gameObject;
        colli.GetComponent<GameOver>().enabled = watching;
        if (touched != null)
        {
            GameObject wall = Make("Wall");
            wall.tag = touched;
            colli.SendMessage("OnTriggerEnter", wall.AddComponent<Collider>());
        }
        Engine.Frame();
        Assert.Equal(shown, btn.activeSelf);
    }

    [Fact]
    public void RepairKeyRepairsTheCar()
    {
        Build(0);
        // With VehicleControlInput added, Backspace repairs the car; the saved value key is then
        // gone entirely rather than set to 0, and the PPDamageCar_1 integer reads 0.
        car.AddComponent<VehicleControlInput>();
        Hit();
        Engine.Frame();
        Assert.Equal(12, PlayerPrefs.GetFloat(Key(0)), 3);
        Input.SetKey(KeyCode.Backspace, true);
        Engine.Frame();
        Assert.Equal(Stock, body.mesh.vertices);
        Assert.False(PlayerPrefs.HasKey(Key(0)));
        Assert.Equal(0, PlayerPrefs.GetInt(PPs.PPDamageCar_1));
    }
}
