namespace DRAVEVIO.Robotics.Paint.Controller.IRC5
{
	/// <summary>The program's view of an IRC5 robot controller.</summary>
	public class Controller
	{
		public IOSystem.IOSystem IOSystem { get; } = new IOSystem.IOSystem();
	}
}
