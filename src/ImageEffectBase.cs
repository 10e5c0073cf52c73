using UnityEngine;

/// <summary>
/// Base class inherited by most other FXB image effects.
/// </summary>
[AddComponentMenu("")]
[RequireComponent (typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
	public Shader shader = null;

	private Material m_Material = null;


	/// <summary>
	/// Subclasses that override Start should call the base so the component turns off when the
	/// effect or shader is unsupported.
	/// </summary>
	protected virtual void Start ()
	{
		// Disable the image effect if the shader can't
		// run on the users graphics card
		if (!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}

		if (!shader || !shader.isSupported) {
			enabled = false;
		}
	}


	/// <summary>
	/// Created lazily from the shader and hidden from saving, so OnDisable has to destroy it by
	/// hand.
	/// </summary>
	protected Material material {
		get {
			if (m_Material == null) {
				m_Material = new Material (shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}

			return m_Material;
		}
	}


	protected virtual void OnDisable ()
	{
		if (m_Material) {
			DestroyImmediate (m_Material);
		}
	}
}
