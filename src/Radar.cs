/*
 * Draws an on-screen minimap with the immediate-mode GUI. Start sizes a square panel from the
 * screen width and places it, builds solid 3x3 blip textures, and builds a ringed background
 * unless radarTexture is supplied. OnGUI then, every GUI event, draws the background, looks up
 * objects by tag for each enabled blip group, and plots each one relative to _centerObject on the
 * X/Z plane, scaled by radarZoom. It finishes with the centre marker and a rotated heading image
 * drawn on top.
 */
using UnityEngine;
public class Radar : MonoBehaviour
{
    public enum RadarLocations
    {
        TopLeft,
        TopCenter,
        TopRight,
        BottomLeft,
        BottomCenter,
        BottomRight,
        Left,
        Center,
        Right,
        Custom
    }

    public Vector2 radarLocationCustom;

    public enum RadarTypes
    {
        Textured,
        Round,
        Transparent
    }

    public RadarLocations radarLocation = RadarLocations.BottomCenter;
    public RadarTypes radarType = RadarTypes.Round;

    public Texture2D radarTexture;
    public Color radarBackgroundA = new Color(255, 255, 0);
    public Color radarBackgroundB = new Color(0, 255, 255);

    /// <summary>
    /// Panel side length as a fraction of Screen.width; with a 1920-wide screen and 0.2 the panel
    /// is 384x384.
    /// </summary>
    public float radarSize = 0.2f;
    /// <summary>
    /// World-to-pixel scale for blip offsets; it also sets the visible range, because the cut-off
    /// distance in drawBlip is divided by it.
    /// </summary>
    public float radarZoom = 0.2f;

    public bool radarCenterActive;
    public Color radarCenterColor = new Color(255, 255, 255);
    public Texture2D radarCentreTexture;
    public string radarCenterTag;

    public bool radarBlip1Active;
    public Color radarBlip1Color = new Color(255, 255, 0);
    public string radarBlip1Tag;

    public bool radarBlip2Active;
    public Color radarBlip2Color = new Color(0, 255, 0);
    public string radarBlip2Tag;

    public bool radarBlip3Active;
    public Color radarBlip3Color = new Color(255, 0, 0);
    public string radarBlip3Tag;

    public bool radarBlip4Active;
    public Color radarBlip4Color = new Color(255, 0, 255);
    public string radarBlip4Tag;

    GameObject _centerObject;

    int _radarWidth;
    int _radarHeight;

    Vector2 _radarCenter;
    Texture2D _radarCenterTexture;
    Texture2D _radarBlip1Texture, _radarBlip2Texture, _radarBlip3Texture, _radarBlip4Texture;

    public GameObject PlayerCamera;

    bool chkZoom;

    GameObject[] gos;

    void Start()
    {
        // Height is copied from width, so the panel is always square. The round texture fill below
        // depends on this because it loops width by width.
        _radarWidth = (int)(Screen.width * radarSize);
        _radarHeight = _radarWidth;

        // Must follow the size calculation, since the anchor positions subtract half of
        // _radarWidth. The position is computed only here, so it does not follow later screen
        // resizes.
        setRadarLocation();

        chkZoom = false;

        _radarCenterTexture = new Texture2D(3, 3, TextureFormat.RGB24, false);
        _radarBlip1Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
        _radarBlip2Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
        _radarBlip3Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);
        _radarBlip4Texture = new Texture2D(3, 3, TextureFormat.RGB24, false);


        CreateBlipTexture(_radarCenterTexture, radarCenterColor);
        CreateBlipTexture(_radarBlip1Texture, radarBlip1Color);
        CreateBlipTexture(_radarBlip2Texture, radarBlip2Color);
        CreateBlipTexture(_radarBlip3Texture, radarBlip3Color);
        CreateBlipTexture(_radarBlip4Texture, radarBlip4Color);

        // With Textured, the inspector-assigned radarTexture is kept. Otherwise it is replaced by
        // a generated ring texture even when the panel will not be drawn (Transparent).
        if (radarType != RadarTypes.Textured)
        {
            radarTexture = new Texture2D(_radarWidth, _radarHeight, TextureFormat.RGB24, false);
            CreateRoundTexture(radarTexture, radarBackgroundA, radarBackgroundB);
        }

        // Takes the first object carrying radarCenterTag at start-up as the reference for all blip
        // offsets, so at least one such object must exist when Start runs.
        _centerObject = GameObject.FindGameObjectsWithTag(radarCenterTag)[0];
    }

    void OnGUI()
    {
        if (radarType != RadarTypes.Transparent)
        {
            // Converts the centre point to a top-left corner; e.g. centre (960, 888) with width
            // 384 gives a rect at (768, 696).
            Rect radarSpace = new Rect(_radarCenter.x - _radarWidth / 2, _radarCenter.y - _radarHeight / 2, _radarWidth, _radarHeight);
            GUI.DrawTexture(radarSpace, radarTexture);
        }

        // Groups are drawn in order 1 to 4 and the centre marker last, so later groups paint over
        // earlier ones where blips overlap.
        if (radarBlip1Active)
        {
            gos = GameObject.FindGameObjectsWithTag(radarBlip1Tag);
            chkZoom = false;
            foreach (GameObject go in gos)
            {
                drawBlip(go, _radarBlip1Texture);
            }
        }

        if (radarBlip2Active)
        {
            gos = GameObject.FindGameObjectsWithTag(radarBlip2Tag);
            chkZoom = false;
            foreach (GameObject go in gos)
            {
                drawBlip(go, _radarBlip2Texture);
            }
        }
        if (radarBlip3Active)
        {
            gos = GameObject.FindGameObjectsWithTag(radarBlip3Tag);
            chkZoom = false;
            foreach (GameObject go in gos)
            {
                // Only objects whose name is exactly this spawned-instance name are plotted for
                // group 3; other objects with the tag are skipped.
                if (go.name == "Tank_01(Clone)")
                    drawBlip(go, _radarBlip3Texture);
            }
        }

        if (radarBlip4Active)
        {
            gos = GameObject.FindGameObjectsWithTag(radarBlip4Tag);
            chkZoom = false;
            foreach (GameObject go in gos)
            {
                drawBlip(go, _radarBlip4Texture);
            }
        }

        if (radarCenterActive)
        {
            // The 8x8 marker is offset by only 1.5 pixels, so it sits down and right of the exact
            // centre rather than on it.
            Rect blipSpace = new Rect(_radarCenter.x - 1.5f, _radarCenter.y - 1.5f, 8, 8);
            Rect textureSpace = new Rect(_radarCenter.x - 25, _radarCenter.y - 65, 50, 70);
            GUI.DrawTexture(blipSpace, _radarCenterTexture);
            GameObject main = GameObject.FindGameObjectWithTag("Player");
            // Rotates the GUI matrix about the radar centre by camera yaw minus player yaw minus
            // 180 degrees. The rotation applies to the following draw, which is why it comes last.
            // The call requires a "Player"-tagged object and an assigned PlayerCamera.
            GUIUtility.RotateAroundPivot(PlayerCamera.transform.eulerAngles.y - main.transform.eulerAngles.y - 180, new Vector2(_radarCenter.x, _radarCenter.y));
            GUI.DrawTexture(textureSpace, radarCentreTexture);
        }
    }

    void drawBlip(GameObject go, Texture2D blipTexture)
    {
        // Does nothing when the reference object has been destroyed, since the Unity object test
        // is false then.
        if (_centerObject)
        {
            Vector3 objPos1 = _centerObject.transform.position;
            Vector3 objPos2 = go.transform.position;

            float distance = Vector3.Distance(objPos1, objPos2);

            float xDiff = (objPos1.x - objPos2.x);
            float zDiff = (objPos1.z - objPos2.z);

            xDiff *= radarZoom;
            zDiff *= radarZoom;
            // The cut-off uses full 3D distance against the panel's half-width in world units.
            // With width 200 and zoom 0.2 the limit is 99 / 0.2 = 495 units.
            if (distance <= ((_radarWidth - 2) * 0.5) / radarZoom)
            {
                chkZoom = true;
                // Screen x is centre + xDiff and y is centre − zDiff, each minus 1.5. Example:
                // reference at (0,0,0), object at (100,0,50), zoom 0.2: xDiff = −20, zDiff = −10,
                // so the blip goes 20 px left and 10 px down of centre.
                Rect blipSpace = new Rect(_radarCenter.x - xDiff * -1 - 1.5f, _radarCenter.y + zDiff * -1 - 1.5f, 8, 8);
                GUI.DrawTexture(blipSpace, blipTexture);
            }
        }
    }

    void CreateBlipTexture(Texture2D tex, Color c)
    {
        // Nine entries fill the 3x3 texture exactly; SetPixels on mip level 0 and Apply upload it.
        Color[] blips =
        {
            c,c,c,
            c,c,c,
            c,c,c
        };

        tex.SetPixels(blips, 0);
        tex.Apply();
    }

    void CreateRoundTexture(Texture2D tex, Color A, Color B)
    {
        Color bgcolor = new Color(0, 0, 0);
        // Ring step is a quarter of the panel radius; width 200 gives 25, so circles of radius
        // 100, 75, 50 and 25.
        int radius = _radarWidth / 2 / 4;

        for (int x1 = 0; x1 < _radarWidth; x1++)
        {
            for (int x2 = 0; x2 < _radarWidth; x2++)
            {
                tex.SetPixel(x1, x2, bgcolor);
            }
        }

        // Largest circle first so each smaller one overdraws it, producing rings alternating A (i
        // even, outermost) and B on a black fill.
        for (int i = 4; i > 0; i--)
        {
            if (i % 2 == 0)
            {
                bgcolor = A;
            }
            else
            {
                bgcolor = B;
            }

            DrawFilledCircle(tex, _radarWidth / 2, _radarHeight / 2, (i * radius), bgcolor);
        }

        tex.Apply();
    }

    void DrawFilledCircle(Texture2D tex, int cx, int cy, int r, Color c)
    {
        // Scans columns in [−r, r) and, for each, rows within ±sqrt(r²−x²). With centre 100 and r
        // 100, x stays within 0..199 of a 200-wide texture.
        for (int x = -r; x < r; x++)
        {
            int height = (int)Mathf.Sqrt(r * r - x * x);

            for (int y = -height; y < height; y++)
            {
                tex.SetPixel(x + cx, y + cy, c);
            }
        }
    }

    /// <summary>
    /// Turns the chosen anchor into the panel centre using integer half sizes. For BottomRight on
    /// 1920x1080 with width 384 it gives (1728, 888). Custom uses radarLocationCustom as the centre
    /// directly.
    /// </summary>
    void setRadarLocation()
    {
        if (radarLocation == RadarLocations.TopLeft)
        {
            _radarCenter = new Vector2(_radarWidth / 2, _radarHeight / 2);
        }
        else
        if (radarLocation == RadarLocations.TopCenter)
        {
            _radarCenter = new Vector2(Screen.width / 2, _radarHeight / 2);
        }
        else
        if (radarLocation == RadarLocations.TopRight)
        {
            _radarCenter = new Vector2(Screen.width - _radarWidth / 2, _radarHeight / 2);
        }
        else
        if (radarLocation == RadarLocations.Left)
        {
            _radarCenter = new Vector2(_radarWidth / 2, Screen.height / 2);
        }
        else
        if (radarLocation == RadarLocations.Center)
        {
            _radarCenter = new Vector2(Screen.width / 2, Screen.height / 2);
        }
        else
        if (radarLocation == RadarLocations.Right)
        {
            _radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height / 2);
        }
        else
        if (radarLocation == RadarLocations.BottomLeft)
        {
            _radarCenter = new Vector2(_radarWidth / 2, Screen.height - _radarHeight / 2);
        }
        else
        if (radarLocation == RadarLocations.BottomCenter)
        {
            _radarCenter = new Vector2(Screen.width / 2, Screen.height - _radarHeight / 2);
        }
        else
        if (radarLocation == RadarLocations.BottomRight)
        {
            _radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height - _radarHeight / 2);
        }
        else
        if (radarLocation == RadarLocations.Custom)
        {
            _radarCenter = radarLocationCustom;
        }
    }
}
