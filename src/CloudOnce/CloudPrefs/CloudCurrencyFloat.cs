namespace CloudOnce.CloudPrefs
{
	using Internal;

	/// <summary>
	/// Represents a floating point currency that can be synchronized between multiple platforms and devices.
	/// </summary>
	public sealed class CloudCurrencyFloat : PersistentCurrency
	{
		#region Constructors

		/// <summary>
		/// Takes no PersistenceType, unlike CloudBool. Defaults are 0f and allowNegative false.
		/// </summary>
		public CloudCurrencyFloat(string key, float defaultValue = 0f, bool allowNegative = false) : base(key, defaultValue, allowNegative)
		{
		}

		#endregion Constructors
	}
}
