using UnityEngine;
using UnityEngine.UI;
using TMPro;

///
/// Component used for the Hud Compass
/// Will go into the direction where Point of Interest is located
///
public class HudCompass : MonoBehaviour
{
    #region serialized fields
    ///
    /// Max range of the Arrow
    ///
    [SerializeField]
    private float m_RadiusCompass;
    ///
    /// Max distance from arrow (Radius) that will change the blinking state of the arrow
    ///
    [SerializeField]
    private float m_NearToTarget;
    ///
    /// Pixel by unit (Convertion value) to match ui perspective distance with ingame unit ( Wich is m )
    ///
    [SerializeField]
    private float m_UiPixelUnit = 100;
    ///
    /// Speed of the arrow
    ///
    [SerializeField]
    private float m_Speed = 0.5f;
    ///
    /// Compass which contain the Arrow inside
    ///
    [SerializeField]
    private GameObject m_Compass;
    ///
    /// Arrow located in the Compass.
    /// The arrow is just one point wich represent the target.
    ///
    [SerializeField]
    private Transform m_ArrowCompass;
    ///
    /// Number of local points available
    ///
    [SerializeField]
    private TextMeshProUGUI m_LabelPoints;
    ///
    /// Target of where the arrow has to be aiming
    ///
    [SerializeField]
    private Transform m_Target;
    ///
    /// Game camera that display the scene
    ///
    [SerializeField]
    private Camera m_GamePlayCamera;
    ///
    /// Camera that display the Ui
    ///
    [SerializeField]
    private Camera m_ScreenCamera;
    #endregion
    #region privates
    ///
    /// Canvas group of the Compass
    ///
    CanvasGroup m_CanvasGroup;
    /// <summary>
    /// Full width of the fade band around the compass radius, used to turn the distance into the
    /// band into a 0..1 fraction.
    /// </summary>
    private float m_TotalDistNear;
    /// <summary>
    /// Beyond this distance the compass is fully opaque.
    /// </summary>
    private float m_MaxDist;
    /// <summary>
    /// At or below this distance the compass is fully transparent.
    /// </summary>
    private float m_MinDist;
    #endregion
    #region public methods
    /// <summary>
    /// The compass object fades through its CanvasGroup, which Start looks up.
    /// </summary>
    private void Awake()
    {
        m_Compass.AddComponent<CanvasGroup>();
    }

    private void Start()
    {
        if (m_Compass == null)
        {
            Debug.LogError("HudCompass::Start no abbot compass");
        }
        else
        {
            m_CanvasGroup = m_Compass.GetComponent<CanvasGroup>();
        }

        if (m_ArrowCompass == null)
        {
            Debug.LogError("HudCompass::Start no arrow");
        }

        if (m_LabelPoints == null)
        {
            Debug.LogError("HudCompass::Start no label points");
        }

        // Computed once here, so changing m_RadiusCompass or m_NearToTarget at runtime has no
        // effect on the fade band. Example: radius 3 and near 0.5 give a band from 2.5 to 3.5 with
        // width 1.
        m_TotalDistNear = m_NearToTarget * 2;
        m_MaxDist = m_RadiusCompass + m_NearToTarget;
        m_MinDist = m_RadiusCompass - m_NearToTarget;
    }
    ///
    /// reset position of alert's icon
    ///
    private void ResetCompass()
    {
        //get component transform
        m_Compass.transform.parent = this.transform;
        m_Compass.transform.localPosition = Vector3.zero;
        m_Compass.transform.localRotation = Quaternion.identity;
        m_Compass.transform.localScale = Vector3.one;
    }
///
    /// SetCompass.
    ///
    /// <param name="aGamePlayCamera"> GamePlayCamera.</param>
    public void SetCompass(Camera aGamePlayCamera)
    {
        m_GamePlayCamera = aGamePlayCamera;
    }
    ///
    /// show the compass aiming at aTarget with aPoints displayed
    ///
    /// <param name="aTarget"> target to aim at.</param>
    /// <param name="aPoints"> points to display.</param>
    public void ActiveCompass(EMeepleType aType, Transform aTarget, int aPoints)
    {
        m_Target = aTarget;
        m_Compass.SetActive(true);
        UpdatePoints(aPoints);
        ResetCompass();
    }

    public void RemoveCompass()
    {
        ResetCompass();
        m_Compass.SetActive(false);
        m_Target = null;
        UpdatePoints(0);
    }

    public void UpdatePoints(int aPoints)
    {
        m_LabelPoints.text = aPoints.ToString();
    }

    /// <summary>
    /// Returns a screen point even for targets behind the camera, so the compass can still point
    /// toward them.
    /// </summary>
    public Vector2 WorldToScreenPointProjected(Camera camera, Vector3 worldPos)
    {
        // Get the camera's forward vector.
        Vector3 camForward = camera.transform.forward ;

        Vector3 cameraPosition = camera.transform.position;
        Vector3 vectorToTarget = worldPos - cameraPosition;
        float dot = Vector3.Dot(camForward,vectorToTarget);

        // If dot <= 0, then the worldPos is behind the camera.  Instead, we
        // project it in front of the camera by removing slightly more than its
        // component along the camera's forward vector.
        if (dot <= 0)
        {
            // Taking off 1.01 times the forward component, rather than exactly 1, leaves the point
            // slightly in front of the camera instead of on its plane. Example: a dot of -2 gives
            // a point 0.02 units ahead.
            var correctedCameraSpacePos = camForward * (dot*1.01f);
            worldPos = cameraPosition + (vectorToTarget- correctedCameraSpacePos);
        }

        var screenPosition = RectTransformUtility.WorldToScreenPoint(camera, worldPos);
        return screenPosition;
    }


    ///
    /// Update the script
    ///
    public void Update()
    {

        if (m_Compass != null && m_Target != null && m_GamePlayCamera != null)
        {
            // While a game is loading the compass is frozen where it last was.
            if (MonoSingleton<GameManager>.Instance.GameInfo.GameState.IsLoading)
            {
                return;
            }
            //Update position by looking where the arrow has to aim ( Camera )
            if (m_Compass.activeSelf == false)
            {
                return;
            }

            var screenPosition = WorldToScreenPointProjected(m_GamePlayCamera, m_Target.position);
            var wcp = m_ScreenCamera.ScreenToWorldPoint(screenPosition);

            // Flattens the point onto the compass plane so the distance and direction ignore
            // depth.
            wcp.z = transform.position.z;

            var toTarget = transform.InverseTransformPoint(wcp);

            // The distance is in UI world units, before the m_UiPixelUnit scaling is applied.
            float distance = Vector3.Distance(transform.position, wcp);


            //calculate distance;
            toTarget = distance > m_RadiusCompass ? toTarget.normalized * m_RadiusCompass : toTarget.normalized* distance;

            //set target position
            toTarget *= m_UiPixelUnit;

            // With Time.deltaTime * m_Speed as the factor, the compass eases toward its goal
            // rather than snapping. At 60 fps and a speed of 0.5 it covers under 1% of the gap
            // each frame.
            m_Compass.transform.localPosition = Vector3.Lerp(m_Compass.transform.localPosition, toTarget, Time.deltaTime * m_Speed);


            if (m_ArrowCompass != null)
            {
                // Inside the radius the compass sits on the target itself, so the arrow is hidden.
                if (distance< m_RadiusCompass)
                {
                    //hide arrow
                    m_ArrowCompass.gameObject.SetActive(false);
                }
                else
                {
                    //show arrow
                    m_ArrowCompass.gameObject.SetActive(true);
                    //calculate aim vector
                    Vector3 newAimUi = (wcp - transform.position).normalized;

                    //set aim for arrow
                    m_ArrowCompass.up = newAimUi;
                }

            }


            // Update Alpha
            if (distance > m_MaxDist)
            {
                //show
                m_CanvasGroup.alpha = 1.0f;
            }
            else if (distance > m_MinDist)
            {
                //show blink
                float fDistBlink = m_MaxDist - distance;
                // The fraction runs from 0 at m_MaxDist to 1 at m_MinDist. Example: with a band of
                // 2.5 to 3.5, a distance of 3 gives alpha 0.5.
                float fPercentBlink = fDistBlink / m_TotalDistNear;
                fPercentBlink = Mathf.Clamp01(fPercentBlink);
                m_CanvasGroup.alpha = 1.0f - fPercentBlink;
            }
            else
            {
                // hide
                m_CanvasGroup.alpha = 0.0f;
            }

        }
    }
    #endregion
}
