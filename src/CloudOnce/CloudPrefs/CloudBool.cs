namespace CloudOnce.CloudPrefs
{
	using Internal;

	/// <summary>
	/// Represents a boolean value that can be synchronized between multiple platforms and devices.
	/// </summary>
	public sealed class CloudBool : PersistentValue<bool>
	{
		#region Constructors

		/// <summary>
		/// value is passed twice, so the starting value also becomes the default. Use the
		/// four-argument overload to set them separately.
		/// </summary>
		public CloudBool(string key, PersistenceType persistenceType, bool value = false)
			: base(key, persistenceType, value, value, DataManager.GetBool, DataManager.SetBool)
		{
		}


		public CloudBool(string key, PersistenceType persistenceType, bool value, bool defaultValue)
			: base(key, persistenceType, value, defaultValue, DataManager.GetBool, DataManager.SetBool)
		{
		}

		#endregion Constructors
	}
}
