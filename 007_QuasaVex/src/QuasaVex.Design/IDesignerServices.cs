using System;

namespace QuasaVex.Design
{
	/// <summary>
	/// Designer that hands out the services of the design surface it works on.
	/// </summary>
	public interface IDesignerServices
	{
		object GetService(Type serviceType);
	}
}
