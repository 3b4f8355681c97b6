/*
 * Exposes a fixed set of 39 achievement objects as static read-only properties, plus an All array
 * that holds the same instances. Each UnifiedAchievement is built once, during static
 * initialization of the class, from two identical string arguments. Every property hands back its
 * backing field, so repeated reads and reads through All reach one shared object and whatever
 * state it keeps. The fields must stay declared above All, because C# runs static field
 * initializers in textual order and All copies the field references at the moment it is built.
 */
namespace CloudOnce
{
    using Internal;

    /// <summary>
    /// Static class, so the whole program shares one set of achievement objects; nothing here adds,
    /// removes or replaces an entry once initialization has run.
    /// </summary>
    public static class Achievements
    {
        #region Properties (39)

        /// <summary>
        /// Every property in this region has the same shape: a get-only accessor that returns the
        /// matching s_ field. There is no lazy creation and no null check, because the field is
        /// already assigned by the time any member of the class is first touched.
        /// </summary>
        public static UnifiedAchievement ouch
        {
            // There is no setter, so callers cannot swap the achievement behind ouch; they can
            // only work with the object returned.
            get
            {
                return s_ouch;
            }
        }

        public static UnifiedAchievement donethisbefore
        {
            get
            {
                return s_donethisbefore;
            }
        }

        /// <summary>
        /// tryagain1 through tryagain9 are nine separate achievements, each with its own field and
        /// object. The digit exists only in the member names and the constructor strings, so no
        /// code here derives one entry from another or orders them.
        /// </summary>
        public static UnifiedAchievement tryagain1
        {
            get
            {
                return s_tryagain1;
            }
        }

        public static UnifiedAchievement tryagain2
        {
            get
            {
                return s_tryagain2;
            }
        }

        public static UnifiedAchievement tryagain3
        {
            get
            {
                return s_tryagain3;
            }
        }

        public static UnifiedAchievement tryagain4
        {
            get
            {
                return s_tryagain4;
            }
        }

        public static UnifiedAchievement tryagain5
        {
            get
            {
                return s_tryagain5;
            }
        }

        public static UnifiedAchievement tryagain6
        {
            get
            {
                return s_tryagain6;
            }
        }

        public static UnifiedAchievement tryagain7
        {
            get
            {
                return s_tryagain7;
            }
        }

        public static UnifiedAchievement tryagain8
        {
            get
            {
                return s_tryagain8;
            }
        }

        public static UnifiedAchievement tryagain9
        {
            get
            {
                return s_tryagain9;
            }
        }

        public static UnifiedAchievement greedisgood
        {
            get
            {
                return s_greedisgood;
            }
        }

        public static UnifiedAchievement conquerfear
        {
            get
            {
                return s_conquerfear;
            }
        }

        public static UnifiedAchievement conquersadness
        {
            get
            {
                return s_conquersadness;
            }
        }

        public static UnifiedAchievement feeljoy
        {
            get
            {
                return s_feeljoy;
            }
        }

        /// <summary>
        /// playtime1 through playtime5 are five independent achievements, like the tryagain run;
        /// nothing in this class ties their progress together or checks their order.
        /// </summary>
        public static UnifiedAchievement playtime1
        {
            get
            {
                return s_playtime1;
            }
        }

        public static UnifiedAchievement playtime2
        {
            get
            {
                return s_playtime2;
            }
        }

        public static UnifiedAchievement playtime3
        {
            get
            {
                return s_playtime3;
            }
        }

        public static UnifiedAchievement playtime4
        {
            get
            {
                return s_playtime4;
            }
        }

        public static UnifiedAchievement playtime5
        {
            get
            {
                return s_playtime5;
            }
        }

        public static UnifiedAchievement overcharged
        {
            get
            {
                return s_overcharged;
            }
        }

        public static UnifiedAchievement secretkeeper
        {
            get
            {
                return s_secretkeeper;
            }
        }

        public static UnifiedAchievement nomoresecrets
        {
            get
            {
                return s_nomoresecrets;
            }
        }

        public static UnifiedAchievement creditswatcher
        {
            get
            {
                return s_creditswatcher;
            }
        }

        public static UnifiedAchievement nomorenightmares
        {
            get
            {
                return s_nomorenightmares;
            }
        }

        public static UnifiedAchievement secondtry
        {
            get
            {
                return s_secondtry;
            }
        }

        public static UnifiedAchievement thirdcharm
        {
            get
            {
                return s_thirdcharm;
            }
        }

        public static UnifiedAchievement indestructible
        {
            get
            {
                return s_indestructible;
            }
        }

        public static UnifiedAchievement alltheorbs
        {
            get
            {
                return s_alltheorbs;
            }
        }

        public static UnifiedAchievement hellodarkness
        {
            get
            {
                return s_hellodarkness;
            }
        }

        public static UnifiedAchievement nowweplay
        {
            get
            {
                return s_nowweplay;
            }
        }

        public static UnifiedAchievement crownofhate
        {
            get
            {
                return s_crownofhate;
            }
        }

        public static UnifiedAchievement scored
        {
            get
            {
                return s_scored;
            }
        }

        public static UnifiedAchievement halloffame
        {
            get
            {
                return s_halloffame;
            }
        }

        public static UnifiedAchievement tothecore
        {
            get
            {
                return s_tothecore;
            }
        }

        public static UnifiedAchievement fashion
        {
            get
            {
                return s_fashion;
            }
        }

        public static UnifiedAchievement trainwreck
        {
            get
            {
                return s_trainwreck;
            }
        }

        public static UnifiedAchievement tutorial
        {
            get
            {
                return s_tutorial;
            }
        }

        /// <summary>
        /// Last of the 39 properties. Adding an achievement needs three edits: a property here, a
        /// field in the Fields region, and an entry in All. Nothing generates any one of these from
        /// the others, so a missed edit leaves the lists out of step.
        /// </summary>
        public static UnifiedAchievement perfectrun
        {
            get
            {
                return s_perfectrun;
            }
        }

        #endregion Properties

        #region Fields

        /// <summary>
        /// Each field passes the same text for both constructor arguments; for example, ouch gives
        /// new UnifiedAchievement("ouch", "ouch"). readonly only stops the reference from being
        /// replaced after initialization and does not prevent changes inside the object.
        /// </summary>
        static readonly UnifiedAchievement s_ouch = new UnifiedAchievement("ouch", "ouch");
        static readonly UnifiedAchievement s_donethisbefore = new UnifiedAchievement("donethisbefore", "donethisbefore");
        static readonly UnifiedAchievement s_tryagain1 = new UnifiedAchievement("tryagain1", "tryagain1");
        static readonly UnifiedAchievement s_tryagain2 = new UnifiedAchievement("tryagain2", "tryagain2");
        static readonly UnifiedAchievement s_tryagain3 = new UnifiedAchievement("tryagain3", "tryagain3");
        static readonly UnifiedAchievement s_tryagain4 = new UnifiedAchievement("tryagain4", "tryagain4");
        static readonly UnifiedAchievement s_tryagain5 = new UnifiedAchievement("tryagain5", "tryagain5");
        static readonly UnifiedAchievement s_tryagain6 = new UnifiedAchievement("tryagain6", "tryagain6");
        static readonly UnifiedAchievement s_tryagain7 = new UnifiedAchievement("tryagain7", "tryagain7");
        static readonly UnifiedAchievement s_tryagain8 = new UnifiedAchievement("tryagain8", "tryagain8");
        static readonly UnifiedAchievement s_tryagain9 = new UnifiedAchievement("tryagain9", "tryagain9");
        static readonly UnifiedAchievement s_greedisgood = new UnifiedAchievement("greedisgood", "greedisgood");
        static readonly UnifiedAchievement s_conquerfear = new UnifiedAchievement("conquerfear", "conquerfear");
        static readonly UnifiedAchievement s_conquersadness = new UnifiedAchievement("conquersadness", "conquersadness");
        static readonly UnifiedAchievement s_feeljoy = new UnifiedAchievement("feeljoy", "feeljoy");
        /// <summary>
        /// The strings are literal copies of the member names, so renaming a property or field does
        /// not change what is passed to the constructor; the literal has to be edited separately.
        /// </summary>
        static readonly UnifiedAchievement s_playtime1 = new UnifiedAchievement("playtime1", "playtime1");
        static readonly UnifiedAchievement s_playtime2 = new UnifiedAchievement("playtime2", "playtime2");
        static readonly UnifiedAchievement s_playtime3 = new UnifiedAchievement("playtime3", "playtime3");
        static readonly UnifiedAchievement s_playtime4 = new UnifiedAchievement("playtime4", "playtime4");
        static readonly UnifiedAchievement s_playtime5 = new UnifiedAchievement("playtime5", "playtime5");
        static readonly UnifiedAchievement s_overcharged = new UnifiedAchievement("overcharged", "overcharged");
        static readonly UnifiedAchievement s_secretkeeper = new UnifiedAchievement("secretkeeper", "secretkeeper");
        static readonly UnifiedAchievement s_nomoresecrets = new UnifiedAchievement("nomoresecrets", "nomoresecrets");
        static readonly UnifiedAchievement s_creditswatcher = new UnifiedAchievement("creditswatcher", "creditswatcher");
        static readonly UnifiedAchievement s_nomorenightmares = new UnifiedAchievement("nomorenightmares", "nomorenightmares");
        static readonly UnifiedAchievement s_secondtry = new UnifiedAchievement("secondtry", "secondtry");
        static readonly UnifiedAchievement s_thirdcharm = new UnifiedAchievement("thirdcharm", "thirdcharm");
        static readonly UnifiedAchievement s_indestructible = new UnifiedAchievement("indestructible", "indestructible");
        static readonly UnifiedAchievement s_alltheorbs = new UnifiedAchievement("alltheorbs", "alltheorbs");
        static readonly UnifiedAchievement s_hellodarkness = new UnifiedAchievement("hellodarkness", "hellodarkness");
        static readonly UnifiedAchievement s_nowweplay = new UnifiedAchievement("nowweplay", "nowweplay");
        static readonly UnifiedAchievement s_crownofhate = new UnifiedAchievement("crownofhate", "crownofhate");
        static readonly UnifiedAchievement s_scored = new UnifiedAchievement("scored", "scored");
        static readonly UnifiedAchievement s_halloffame = new UnifiedAchievement("halloffame", "halloffame");
        static readonly UnifiedAchievement s_tothecore = new UnifiedAchievement("tothecore", "tothecore");
        static readonly UnifiedAchievement s_fashion = new UnifiedAchievement("fashion", "fashion");
        static readonly UnifiedAchievement s_trainwreck = new UnifiedAchievement("trainwreck", "trainwreck");
        static readonly UnifiedAchievement s_tutorial = new UnifiedAchievement("tutorial", "tutorial");
        /// <summary>
        /// Last field initializer. It must still come before All below, which holds as long as All
        /// stays after every field it lists.
        /// </summary>
        static readonly UnifiedAchievement s_perfectrun = new UnifiedAchievement("perfectrun", "perfectrun");

        /// <summary>
        /// All holds the same 39 instances in declaration order, with s_ouch at index 0 and
        /// s_perfectrun at index 38, so a loop over it reaches each achievement exactly once. If
        /// this array were moved above any field it lists, that slot would capture null, because
        /// the field would not yet be assigned. Callers receive the array itself, not a copy, so
        /// they see the same objects that the properties return.
        /// </summary>
        public static readonly UnifiedAchievement[] All = new[]
                                                    {
														s_ouch,
s_donethisbefore,
s_tryagain1,
s_tryagain2,
s_tryagain3,
s_tryagain4,
s_tryagain5,
s_tryagain6,
s_tryagain7,
s_tryagain8,
s_tryagain9,
s_greedisgood,
s_conquerfear,
s_conquersadness,
s_feeljoy,
s_playtime1,
s_playtime2,
s_playtime3,
s_playtime4,
s_playtime5,
s_overcharged,
s_secretkeeper,
s_nomoresecrets,
s_creditswatcher,
s_nomorenightmares,
s_secondtry,
s_thirdcharm,
s_indestructible,
s_alltheorbs,
s_hellodarkness,
s_nowweplay,
s_crownofhate,
s_scored,
s_halloffame,
s_tothecore,
s_fashion,
s_trainwreck,
s_tutorial,
s_perfectrun
													};

        #endregion Fields
    }
}
