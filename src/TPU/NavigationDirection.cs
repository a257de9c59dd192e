namespace DRAVEVIO.Robotics.Paint.TPU
{
	public enum NavigationDirection
	{
		Up,
		Down
	}
}
