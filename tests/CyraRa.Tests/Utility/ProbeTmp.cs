using Xunit;
namespace CyraRa.Tests.Utility {
public class ProbeTmp { [Fact] public void Probe() {
 System.IO.File.WriteAllText("/tmp/probe.txt", System.Windows.Forms.Application.StartupPath + "\n" + System.AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\n" + System.AppDomain.CurrentDomain.BaseDirectory + "\n" + System.Environment.CurrentDirectory + "\n" + System.Windows.Forms.Application.ExecutablePath);
}}}
