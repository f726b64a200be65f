/*
 * Stand-in for dwmapi.dll (Windows), for running under Mono on Linux.
 * Holds only DwmIsCompositionEnabled. There is no desktop window manager composition here, so it
 * answers as Windows does with composition turned off: S_OK and FALSE.
 */
int DwmIsCompositionEnabled(int *enabled)
{
	if (enabled != 0)
		*enabled = 0;
	return 0;
}
