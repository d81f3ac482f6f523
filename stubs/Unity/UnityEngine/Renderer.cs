// Stands in for UnityEngine.Renderer: holds materials and the enabled switch; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] mMaterials = new Material[0];

		public bool enabled { get; set; } = true;

		public Material sharedMaterial
		{
			get { return mMaterials.Length > 0 ? mMaterials[0] : null; }
			set { SetFirst(value); }
		}

		public Material[] sharedMaterials
		{
			get { return (Material[])mMaterials.Clone(); }
			set { mMaterials = (Material[])value.Clone(); }
		}

		public Material material
		{
			get
			{
				if (mMaterials.Length == 0)
				{
					return null;
				}
				OwnMaterials();
				return mMaterials[0];
			}
			set { SetFirst(value); }
		}

		public Material[] materials
		{
			get
			{
				OwnMaterials();
				return (Material[])mMaterials.Clone();
			}
			set { mMaterials = (Material[])value.Clone(); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Transform t = transform;
				Matrix4x4 m = Matrix4x4.TRS(t.localPosition, t.localRotation, t.localScale);
				for (Transform p = t.parent; p != null; p = p.parent)
				{
					m = Matrix4x4.TRS(p.localPosition, p.localRotation, p.localScale) * m;
				}
				return m;
			}
		}

		private void SetFirst(Material value)
		{
			Material[] materials = mMaterials.Length > 0 ? (Material[])mMaterials.Clone() : new Material[1];
			materials[0] = value;
			mMaterials = materials;
		}

		private void OwnMaterials()
		{
			Material[] materials = (Material[])mMaterials.Clone();
			for (int i = 0; i < materials.Length; i++)
			{
				if (materials[i] != null && materials[i].mOwner != this)
				{
					Material copy = new Material(materials[i]);
					copy.name = materials[i].name + " (Instance)";
					copy.mOwner = this;
					materials[i] = copy;
				}
			}
			mMaterials = materials;
		}
	}
}
