/*
 * Event arguments pairing the inherited Cancel flag with a writable integer, NewValue.
 */
namespace QuasaVex {
	public class CancelIntValueEventArgs:System.ComponentModel.CancelEventArgs {
		public int NewValue;
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public CancelIntValueEventArgs():base() {
			// Starts at zero until a caller assigns it.
			NewValue = 0;
		}
	}
}
