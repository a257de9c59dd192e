using System;

namespace DRAVEVIO.Robotics.Paint.Resources
{
	/// <summary>The strings of one type's embedded .resx, in the program's current language.</summary>
	public class Resources
	{
		private readonly System.Resources.ResourceManager m_Manager;

		public Resources(Type type)
		{
			this.m_Manager = new System.Resources.ResourceManager(type);
		}

		public string GetString(string id)
		{
			return this.m_Manager.GetString(id, ResourceManager.Instance.Language.Culture);
		}
	}
}
