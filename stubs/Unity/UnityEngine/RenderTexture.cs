// Stands in for UnityEngine.RenderTexture: a texture a camera would render into; it holds only its size.
namespace UnityEngine
{
	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			mWidth = width;
			mHeight = height;
		}
	}
}
