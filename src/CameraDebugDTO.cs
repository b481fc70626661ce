/*
 * Data records for camera requests: following a target, or moving to a destination transform over
 * a duration along a curve. Each request is split into a position part and an orientation part,
 * and every part carries its own priority through CamDataBase, which defaults to LOW.
 */
using UnityEngine;



[System.Serializable]
public class CamFollowTarget
{
  public CamFollowTargetPos m_Pos;
  public CamFollowTargetOri m_Ori;

  /// <summary>
  /// Both parts track the same target with the same priority but keep separate speed limits.
  /// </summary>
  public CamFollowTarget(Transform aTarget, Vector3 aOffset, float aMoveMaxSpeed, float aRotMaxSpeed, CAM_PRIORITY aPriority = CAM_PRIORITY.LOW)
  {
    m_Pos = new CamFollowTargetPos(aTarget, aOffset, aMoveMaxSpeed, aPriority);
    m_Ori = new CamFollowTargetOri(aTarget, aRotMaxSpeed, aPriority);
  }
}

[System.Serializable]
public class CamFollowTargetPos : CamFollowTargetBase
{
  public float m_MoveMaxSpeed;
  public Vector3 m_Offset;


  public CamFollowTargetPos(Transform aTarget, Vector3 aOffset, float aMoveMaxSpeed, CAM_PRIORITY aPriority = CAM_PRIORITY.LOW) : base(aTarget, aPriority)
  {
    m_Offset = aOffset;
    m_MoveMaxSpeed = aMoveMaxSpeed;
  }
}

[System.Serializable]
public class CamFollowTargetOri : CamFollowTargetBase
{
  public float m_RotMaxSpeed;

  public CamFollowTargetOri(Transform aTarget, float aRotMaxSpeed, CAM_PRIORITY aPriority = CAM_PRIORITY.LOW) : base(aTarget, aPriority)
  {
    m_RotMaxSpeed = aRotMaxSpeed;
  }
}

[System.Serializable]
public class CamFollowTargetBase : CamDataBase
{
  public Transform m_Target;

  public CamFollowTargetBase(Transform aTarget, CAM_PRIORITY aPriority = CAM_PRIORITY.LOW) : base(aPriority)
  {
    m_Target = aTarget;
  }
}

[System.Serializable]
public class CamMoveTo
{
  public CamMoveToBase m_Pos;
  public CamMoveToBase m_Ori;

  /// <summary>
  /// When a curve is passed, both parts share that one AnimationCurve instance; when it is null,
  /// each part builds its own ease-in-out curve.
  /// </summary>
  public CamMoveTo(Transform aDest, float aDuration, CAM_PRIORITY aPriority = CAM_PRIORITY.LOW, AnimationCurve aCurve = null)
  {
    m_Pos = new CamMoveToBase(aDest, aDuration, aPriority, aCurve);
    m_Ori = new CamMoveToBase(aDest, aDuration, aPriority, aCurve);
  }

  public CamMoveTo(CamMoveToBase aPos, CamMoveToBase aOri)
  {
    this.m_Pos = aPos;
    this.m_Ori = aOri;
  }

  /// <summary>
  /// The position part is the given object itself, while the orientation part is a copy of it.
  /// </summary>
  public CamMoveTo(CamMoveToBase aPosAndOri) {
    this.m_Pos = aPosAndOri;
    this.m_Ori = new CamMoveToBase(aPosAndOri);
  }
}

[System.Serializable]
public class CamMoveToBase : CamDataBase
{
  public AnimationCurve m_Curve;
  public float m_Duration;
  public Transform m_To;

  public CamMoveToBase(Transform aDest, float aDuration, CAM_PRIORITY aPriority = CAM_PRIORITY.LOW, AnimationCurve aCurve = null) : base(aPriority)
  {
    // A null curve is replaced by an ease-in-out from (0,0) to (1,1).
    if (aCurve == null)
    {
      aCurve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    }
    m_To = aDest;
    m_Duration = aDuration;
    m_Curve = aCurve;
  }

  /// <summary>
  /// Implicitly runs the parameterless CamDataBase constructor first, so the priority is LOW until
  /// the source's priority is copied in.
  /// </summary>
  public CamMoveToBase(CamMoveToBase aCamMoveToBase)
  {
    // A missing curve is written back into the source as well, so source and copy then share one
    // curve instance.
    if (aCamMoveToBase.m_Curve == null)
    {
      aCamMoveToBase.m_Curve = AnimationCurve.EaseInOut(0, 0, 1, 1);
    }
    this.m_To = aCamMoveToBase.m_To;
    this.m_Duration = aCamMoveToBase.m_Duration;
    this.m_Curve = aCamMoveToBase.m_Curve;
    this.m_Priority = aCamMoveToBase.m_Priority;
  }
}

[System.Serializable]
public class CamDataBase
{
  public CAM_PRIORITY m_Priority;

  public CamDataBase()
  {
    m_Priority = CAM_PRIORITY.LOW;
  }

  public CamDataBase(CAM_PRIORITY aPriority)
  {
    m_Priority = aPriority;
  }
}
