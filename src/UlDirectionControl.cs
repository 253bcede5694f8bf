using UnityEngine;

public class UlDirectionControl : MonoBehaviour {
	private Quaternion m_RelativeRotation;
	public bool m_UseRelativeRotation = true;

	// Use this for initialization
	void Start () {
		// Read once at start, so later changes to the parent's rotation are not followed.
		m_RelativeRotation = transform.parent.localRotation;
	}
	
	// Update is called once per frame
	void Update () {
		if (m_UseRelativeRotation)
			transform.rotation = m_RelativeRotation;
		
	}
}
