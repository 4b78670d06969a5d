/*
 * Holds the game's shared string keys, a few constants and one runtime value as public static
 * fields, so any script can read them without an instance. Per-car keys come in sets numbered 1 to
 * 4. Per-level keys are built by appending a level number to a base key. Static initializers run
 * in textual order, so each derived field must stay below the base field it reads.
 */
using UnityEngine;

public class PPs : MonoBehaviour
{
    /// <summary>
    /// These keys cover audio, music, input, camera and map toggles, plus level progress and
    /// highscore. Each is a mutable static string rather than a const, so any script could reassign
    /// it.
    /// </summary>
    public static string PPAUDIO_TOGGLE = "com.real.car.parking.game.auio_toggle";
    public static string PPMUSIC_TOGGLE = "com.real.car.parking.game.music_toggle";
    public static string PPINPUT_TOGGLE = "com.real.car.parking.game.input_toggle";
    public static string PPCURR_LEVEL = "com.real.car.parking.game.curr_level";
    public static string PPMAX_LEVEL = "com.real.car.parking.game.max_level";
    public static string PPHIGHSCORE = "com.real.car.parking.game.highscore";
    public static string PPCAM_TOGGLE = "com.real.car.parking.game.cam";
    public static string PPCAMPrac_TOGGLE = "com.real.car.parking.game.prac.cam";
    public static string PPMap_TRACK = "com.real.car.parking.game.track.map";
    public static string PPMap_MINI = "com.real.car.parking.game.mini.map";
    public static string PPLEVELFINISH = "com.real.car.parking.game.level.finish";
    public static string PPINPUT_QUALITY = "com.real.car.parking.game.level.finish.input.quality";

    /// <summary>
    /// Damage flags and damage values, one of each per car. The value keys carry a colour suffix
    /// that the flag keys lack.
    /// </summary>
    public static string PPDamageCar_1 = "com.real.car.parking.game.damage.car.1";
    public static string PPDamageCar_2 = "com.real.car.parking.game.damage.car.2";
    public static string PPDamageCar_3 = "com.real.car.parking.game.damage.car.3";
    public static string PPDamageCar_4 = "com.real.car.parking.game.damage.car.4";
    public static string PPDamageValCar_1 = "com.real.car.parking.game.damage.value.car.1.blue";
    public static string PPDamageValCar_2 = "com.real.car.parking.game.damage.value.car.2.red";
    public static string PPDamageValCar_3 = "com.real.car.parking.game.damage.value.car.3.yellow";
    public static string PPDamageValCar_4 = "com.real.car.parking.game.damage.value.car.4.white";

    /// <summary>
    /// Vertex, triangle and UV keys for each car's saved mesh, one triple per car. The colour
    /// suffixes for cars 3 and 4 differ from those in the damage value keys, so the two sets cannot
    /// be matched by suffix.
    /// </summary>
    public static string PPMESH_Vrs_1 = "com.real.car.parking.game.damage.value.new.mesh.ver.car.1.blue";
    public static string PPMESH_Tri_1 = "com.real.car.parking.game.damage.value.new.mesh.tri.car.1.blue";
    public static string PPMESH_Uv_1 = "com.real.car.parking.game.damage.value.new.mesh.uv.car.1.blue";

    public static string PPMESH_Vrs_2 = "com.real.car.parking.game.damage.value.new.mesh.ver.car.2.red";
    public static string PPMESH_Tri_2 = "com.real.car.parking.game.damage.value.new.mesh.tri.car.2.red";
    public static string PPMESH_Uv_2 = "com.real.car.parking.game.damage.value.new.mesh.uv.car.2.red";

    public static string PPMESH_Vrs_3 = "com.real.car.parking.game.damage.value.new.mesh.ver.car.3.black";
    public static string PPMESH_Tri_3 = "com.real.car.parking.game.damage.value.new.mesh.tri.car.3.black";
    public static string PPMESH_Uv_3 = "com.real.car.parking.game.damage.value.new.mesh.uv.car.3.black";

    public static string PPMESH_Vrs_4 = "com.real.car.parking.game.damage.value.new.mesh.ver.car.4.green";
    public static string PPMESH_Tri_4 = "com.real.car.parking.game.damage.value.new.mesh.tri.car.4.green";
    public static string PPMESH_Uv_4 = "com.real.car.parking.game.damage.value.new.mesh.uv.car.4.green";


    /// <summary>
    /// Fuel amount and fuel time keys, one of each for cars 1 to 4.
    /// </summary>
    public static string PPFuelCar_1 = "com.real.car.parking.game.fuel.car.1";
    public static string PPFuelCar_2 = "com.real.car.parking.game.fuel.car.2";
    public static string PPFuelCar_3 = "com.real.car.parking.game.fuel.car.3";
    public static string PPFuelCar_4 = "com.real.car.parking.game.fuel.car.4";
    public static string PPFuelCarTime_1 = "com.real.car.parking.game.fuel.car.time.1";
    public static string PPFuelCarTime_2 = "com.real.car.parking.game.fuel.car.time.2";
    public static string PPFuelCarTime_3 = "com.real.car.parking.game.fuel.car.time.3";
    public static string PPFuelCarTime_4 = "com.real.car.parking.game.fuel.car.time.4";

    /// <summary>
    /// /// save count of user install Apk in device..
    /// </summary>

    public static string PPINTALLCOUNT = "com.real.car.parking.game.ppinstallcount";


    /// <summary>
    /// save Levels of Game...
    /// </summary>
   
    public static int TOTAL_LEVEL = 10;

    /// <summary>
    /// Appending an int adds its decimal digits. So PPLEVEL3 is PPLEVELFINISH's text followed by 3,
    /// and PPLEVEL10 ends in 10. The ten keys match the TOTAL_LEVEL count of 10.
    /// </summary>
    public static string PPLEVEL1 = PPLEVELFINISH + 1;
    public static string PPLEVEL2 = PPLEVELFINISH + 2;
    public static string PPLEVEL3 = PPLEVELFINISH + 3;
    public static string PPLEVEL4 = PPLEVELFINISH + 4;
    public static string PPLEVEL5 = PPLEVELFINISH + 5;
    public static string PPLEVEL6 = PPLEVELFINISH + 6;
    public static string PPLEVEL7 = PPLEVELFINISH + 7;
    public static string PPLEVEL8 = PPLEVELFINISH + 8;
    public static string PPLEVEL9 = PPLEVELFINISH + 9;
    public static string PPLEVEL10 = PPLEVELFINISH + 10;

    /// <summary>
    /// save total coins and Total KM
    /// </summary>
    public static string TOTAL_COIN = "com.real.car.parking.game.totalcoin";
    public static string Total_Km_Drive = "com.real.car.parking.game.total_KM";

    /// <summary>
    /// Save Time..
    /// </summary>
    public static string PPTIME = "com.real.car.parking.game.time.date";

    /// <summary>
    /// Save Highscore of every level
    /// </summary>
    public static string PPSHSCOREL1 = PPHIGHSCORE + 1;
    /// <summary>
    /// Each highscore key is PPHIGHSCORE with the level number appended. If PPHIGHSCORE were
    /// declared below these lines it would still be null here, and concatenating null yields only
    /// the digit, such as "2".
    /// </summary>
    public static string PPSHSCOREL2 = PPHIGHSCORE + 2;
    public static string PPSHSCOREL3 = PPHIGHSCORE + 3;
    public static string PPSHSCOREL4 = PPHIGHSCORE + 4;
    public static string PPSHSCOREL5 = PPHIGHSCORE + 5;
    public static string PPSHSCOREL6 = PPHIGHSCORE + 6;
    public static string PPSHSCOREL7 = PPHIGHSCORE + 7;
    public static string PPSHSCOREL8 = PPHIGHSCORE + 8;
    public static string PPSHSCOREL9 = PPHIGHSCORE + 9;
    public static string PPSHSCOREL10 = PPHIGHSCORE + 10;

    /// <summary>
    /// save Uniclock Weapoans Status
    /// </summary>


    public static string PPUNLOCK_WP_RIFLE1 = "com.real.car.parking.game.wp.rifil.1";
    /// <summary>
    /// Unlock keys for three rifles, numbered 1 to 3 to match the invest-coin keys below.
    /// </summary>
    public static string PPUNLOCK_WP_RIFLE2 = "com.real.car.parking.game.wp.rifil.2";
    public static string PPUNLOCK_WP_RIFLE3 = "com.real.car.parking.game.wp.rifil.3";


    /// <summary>
    /// save current Weapoan Number of scene
    /// </summary>
   
    public static int sttcSelectedWaeponNumber = 0;


   
    /// <summary>
    /// Coins invested per weapon, numbered to match the rifle unlock keys.
    /// </summary>
    public static string PPINVEST_COIN_WP1 = "com.real.car.parking.game.wp.invest.coin.1";
    public static string PPINVEST_COIN_WP2 = "com.real.car.parking.game.wp.invest.coin.2";
    public static string PPINVEST_COIN_WP3 = "com.real.car.parking.game.wp.invest.coin.3";

    public static string ACC4GAME = "https://play.google.com/store/apps/developer?id=Sample+Studio";
    public static string GCMLINK = "http://push.example/GCM/customegcmusers1.php";
    /// <summary>
    /// RATE_US concatenates this value, so BNDLID must stay declared above it.
    /// </summary>
    public static string BNDLID = "com.real.car.parking.game";
    public static string GAMENAME = "Car Parking Spot";
    public static string RATE_US = "market://details?id=" + BNDLID;

    //<<All Ads are changeable>>>>>>>>>
    /// <summary>
    /// admob Ads....
    /// </summary>

    public static string ADS_ADMOB_BANNER = " ";
    /// <summary>
    /// One identifier per ad format: banner, interstitial, native and rewarded video.
    /// </summary>
    public static string ADS_ADMOB_INTERSTT = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
    public static string ADS_ADMOB_NATIVE = " ";
    public static string ANDR_ADMB_REWARDEDVID = " ";
}
