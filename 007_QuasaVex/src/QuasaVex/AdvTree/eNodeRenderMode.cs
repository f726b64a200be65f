namespace QuasaVex.AdvTree
{
	/// <summary>
	/// Whether nodes are painted by the tree's own renderer or by CustomRenderer.
	/// </summary>
	public enum eNodeRenderMode
	{
		Default,
		Custom
	}
}
