namespace DRAVEVIO.Robotics.Paint
{
	public delegate void Handler();

	public delegate void Handler<T>(T value);

	public delegate void Handler<TSender, TValue>(TSender sender, TValue value);
}
