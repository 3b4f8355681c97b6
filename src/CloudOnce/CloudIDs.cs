/*
 * Groups two sets of read-only string identifiers in nested static classes, one named after
 * achievements and one after leaderboards. Every property in both classes returns string.Empty on
 * each read, with no field, lookup or platform check involved, so the values never change at run
 * time. The achievement names match the 39 property names in Achievements one for one, though no
 * code shown here links the two classes.
 */
namespace CloudOnce
{
	using Internal;

	/// <summary>
	/// Cloud identifiers.
	/// </summary>
	public static class CloudIDs
	{
		#region Classes

		/// <summary>
		/// AchievementIDs has one property per achievement name, 39 in all, in the same order as
		/// the Achievements class. When an achievement is added there, a property with the same
		/// name has to be added here for the two lists to stay aligned.
		/// </summary>
		public static class AchievementIDs
		{
			#region Properties (39)

			/// <summary>
			/// Each getter in this class builds nothing and stores nothing. It returns string.Empty
			/// directly, so reading any of these properties neither allocates nor throws.
			/// </summary>
			public static string ouch
			{
				get
				{
					return string.Empty;
				}
			}

			public static string donethisbefore
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain1
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain2
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain3
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain4
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain5
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain6
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain7
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain8
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tryagain9
			{
				get
				{
					return string.Empty;
				}
			}

			public static string greedisgood
			{
				get
				{
					return string.Empty;
				}
			}

			public static string conquerfear
			{
				get
				{
					return string.Empty;
				}
			}

			public static string conquersadness
			{
				get
				{
					return string.Empty;
				}
			}

			public static string feeljoy
			{
				get
				{
					return string.Empty;
				}
			}

			public static string playtime1
			{
				get
				{
					return string.Empty;
				}
			}

			public static string playtime2
			{
				get
				{
					return string.Empty;
				}
			}

			public static string playtime3
			{
				get
				{
					return string.Empty;
				}
			}

			public static string playtime4
			{
				get
				{
					return string.Empty;
				}
			}

			public static string playtime5
			{
				get
				{
					return string.Empty;
				}
			}

			public static string overcharged
			{
				get
				{
					return string.Empty;
				}
			}

			public static string secretkeeper
			{
				get
				{
					return string.Empty;
				}
			}

			public static string nomoresecrets
			{
				get
				{
					return string.Empty;
				}
			}

			public static string creditswatcher
			{
				get
				{
					return string.Empty;
				}
			}

			public static string nomorenightmares
			{
				get
				{
					return string.Empty;
				}
			}

			public static string secondtry
			{
				get
				{
					return string.Empty;
				}
			}

			public static string thirdcharm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string indestructible
			{
				get
				{
					return string.Empty;
				}
			}

			public static string alltheorbs
			{
				get
				{
					return string.Empty;
				}
			}

			public static string hellodarkness
			{
				get
				{
					return string.Empty;
				}
			}

			public static string nowweplay
			{
				get
				{
					return string.Empty;
				}
			}

			public static string crownofhate
			{
				get
				{
					return string.Empty;
				}
			}

			public static string scored
			{
				get
				{
					return string.Empty;
				}
			}

			public static string halloffame
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tothecore
			{
				get
				{
					return string.Empty;
				}
			}

			public static string fashion
			{
				get
				{
					return string.Empty;
				}
			}

			public static string trainwreck
			{
				get
				{
					return string.Empty;
				}
			}

			public static string tutorial
			{
				get
				{
					return string.Empty;
				}
			}

			public static string perfectrun
			{
				get
				{
					return string.Empty;
				}
			}

			#endregion Properties
		}

		/// <summary>
		/// LeaderboardIDs holds 34 properties: Level_1 through Level_16, each followed by a
		/// matching _nm property, plus Tutorial and Tutorial_nm. That gives 16 × 2 + 2 = 34.
		/// </summary>
		public static class LeaderboardIDs
		{
			#region Properties (34)

			/// <summary>
			/// Like every getter in this class, Level_1 returns string.Empty. There is no indexer
			/// or array that maps a level number to a property, so code that picks an entry by
			/// number has to name the property directly.
			/// </summary>
			public static string Level_1
			{
				get
				{
					return string.Empty;
				}
			}

			/// <summary>
			/// Each _nm property is a separate member from its plain partner, for example
			/// Level_1_nm and Level_1. Both return string.Empty, so nothing here tells them apart
			/// by value.
			/// </summary>
			public static string Level_1_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_2
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_2_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_3
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_3_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_4
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_4_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_5
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_5_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_6
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_6_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_7
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_7_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_8
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_8_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_9
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_9_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_10
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_10_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_11
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_11_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_12
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_12_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_13
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_13_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_14
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_14_nm
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_15
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_15_nm
			{
				get
				{
					return string.Empty;
				}
			}

			/// <summary>
			/// Tutorial and Tutorial_nm sit between Level_15_nm and Level_16, so declaration order
			/// does not follow level order. Keep this in mind when adding Level_17 and later
			/// entries, which have to go below Level_16_nm to keep the numbered run together.
			/// </summary>
			public static string Tutorial
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Tutorial_nm
			{
				get
				{
					return string.Empty;
				}
			}

			/// <summary>
			/// Level_16 and Level_16_nm close the class; like the rest, they return string.Empty.
			/// </summary>
			public static string Level_16
			{
				get
				{
					return string.Empty;
				}
			}

			public static string Level_16_nm
			{
				get
				{
					return string.Empty;
				}
			}

			#endregion Properties
		}

		#endregion Classes
	}
}
