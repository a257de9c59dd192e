using System;

namespace DRAVEVIO.Robotics.Paint.Resources
{
	public class ResourceManager
	{
		public static readonly ResourceManager Instance = new ResourceManager();

		private Language m_Language = new Language("en");

		public event Handler<ResourceManager, Language> LanguageChanged;

		public Language Language
		{
			get
			{
				return this.m_Language;
			}
			set
			{
				if (value.Culture.Equals(this.m_Language.Culture))
				{
					return;
				}
				this.m_Language = value;
				this.LanguageChanged?.Invoke(this, value);
			}
		}

		public Resources LoadResources(Type type)
		{
			return new Resources(type);
		}
	}
}
