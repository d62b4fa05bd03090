// Stand-in for the engine's image effects, not the effects: they keep the angle they are given.
public class TwirlEffect : UnityEngine.MonoBehaviour
{
	public float angle;
}

public class VortexEffect : UnityEngine.MonoBehaviour
{
	public float angle;
}
