/*
 * Builds a lookup of troop training costs once, keyed first by tier T1 to T4 and then by troop
 * type, and returns the same cached dictionary on every call. Each Arm value holds resource costs,
 * power, points and a training duration. The duration is supplied as a day:hour:minute:second
 * string and stored as total seconds. Because Arm is a struct, entries come back as copies, so
 * changing one means assigning a new Arm through the indexers.
 */
namespace LordsMobile_calk.MControls
{
	using System.Collections.Generic;

	public class EntityArm
	{
		/// <summary>
		/// Filled on the first CreateDataArm call; while it is null the table has not been built.
		/// </summary>
		private static Dictionary<TypeClassArm, Dictionary<TypeArm, EntityArm.Arm>> _listLabelsResultTreningArm;

		/// <summary>
		/// The initializer creates all sixteen tier and type keys with default Arm values, and the
		/// assignments below replace each entry with real data. Every call returns the same
		/// dictionary instance, so a change made through one caller's reference is seen by all
		/// later callers.
		/// </summary>
		public static Dictionary<TypeClassArm, Dictionary<TypeArm, EntityArm.Arm>> CreateDataArm()
		{
			if (_listLabelsResultTreningArm != null) /* Check is already filled */
			{
				return _listLabelsResultTreningArm;
			}

			_listLabelsResultTreningArm = new Dictionary<TypeClassArm, Dictionary<TypeArm, Arm>>
			{
				{ TypeClassArm.T1, new Dictionary<TypeArm, Arm> { { TypeArm.Infantry, new Arm()}, { TypeArm.Shooter, new Arm() }, { TypeArm.Cavalery, new Arm() }, { TypeArm.Catapults, new Arm() } } },
				{ TypeClassArm.T2, new Dictionary<TypeArm, Arm> { { TypeArm.Infantry, new Arm() }, { TypeArm.Shooter, new Arm() }, { TypeArm.Cavalery, new Arm() }, { TypeArm.Catapults, new Arm() } } },
				{ TypeClassArm.T3, new Dictionary<TypeArm, Arm> { { TypeArm.Infantry, new Arm() }, { TypeArm.Shooter, new Arm() }, { TypeArm.Cavalery, new Arm() }, { TypeArm.Catapults, new Arm() } } },
				{ TypeClassArm.T4, new Dictionary<TypeArm, Arm> { { TypeArm.Infantry, new Arm() }, { TypeArm.Shooter, new Arm() }, { TypeArm.Cavalery, new Arm() }, { TypeArm.Catapults, new Arm() } } },
			};

			// set data

			_listLabelsResultTreningArm[TypeClassArm.T1][TypeArm.Infantry] = new Arm { TypeClassArm = TypeClassArm.T1, TypeArm = TypeArm.Infantry, Res_eat = 50, Res_stone = 0, Res_wood = 50, Res_ore = 50, Res_gold = 0, Res_power = 2, Res_anima = 0, SetTime = "00:00:00:15", Points = 1 };
			_listLabelsResultTreningArm[TypeClassArm.T1][TypeArm.Shooter] = new Arm { TypeClassArm = TypeClassArm.T1, TypeArm = TypeArm.Shooter, Res_eat = 50, Res_stone = 50, Res_wood = 50, Res_ore = 0, Res_gold = 0, Res_power = 2, Res_anima = 0, SetTime = "00:00:00:15", Points = 1 };
			_listLabelsResultTreningArm[TypeClassArm.T1][TypeArm.Cavalery] = new Arm { TypeClassArm = TypeClassArm.T1, TypeArm = TypeArm.Cavalery, Res_eat = 50, Res_stone = 50, Res_wood = 0, Res_ore = 50, Res_gold = 0, Res_power = 2, Res_anima = 0, SetTime = "00:00:00:15", Points = 1 };
			_listLabelsResultTreningArm[TypeClassArm.T1][TypeArm.Catapults] = new Arm { TypeClassArm = TypeClassArm.T1, TypeArm = TypeArm.Catapults, Res_eat = 50, Res_stone = 50, Res_wood = 50, Res_ore = 50, Res_gold = 0, Res_power = 2, Res_anima = 0, SetTime = "00:00:00:15", Points = 1 };

			// Each tier repeats one pattern in which types differ only in the resource that is
			// zero: Infantry needs no stone, Shooter no ore and Cavalery no wood, while Catapults
			// need all four base resources.
			_listLabelsResultTreningArm[TypeClassArm.T2][TypeArm.Infantry] = new Arm { TypeClassArm = TypeClassArm.T2, TypeArm = TypeArm.Infantry, Res_eat = 100, Res_stone = 0, Res_wood = 100, Res_ore = 100, Res_gold = 5, Res_power = 8, Res_anima = 0, SetTime = "00:00:00:30", Points = 2 };
			_listLabelsResultTreningArm[TypeClassArm.T2][TypeArm.Shooter] = new Arm { TypeClassArm = TypeClassArm.T2, TypeArm = TypeArm.Shooter, Res_eat = 100, Res_stone = 100, Res_wood = 100, Res_ore = 0, Res_gold = 5, Res_power = 8, Res_anima = 0, SetTime = "00:00:00:30", Points = 2 };
			_listLabelsResultTreningArm[TypeClassArm.T2][TypeArm.Cavalery] = new Arm { TypeClassArm = TypeClassArm.T2, TypeArm = TypeArm.Cavalery, Res_eat = 100, Res_stone = 100, Res_wood = 0, Res_ore = 100, Res_gold = 5, Res_power = 8, Res_anima = 0, SetTime = "00:00:00:30", Points = 2 };
			_listLabelsResultTreningArm[TypeClassArm.T2][TypeArm.Catapults] = new Arm { TypeClassArm = TypeClassArm.T2, TypeArm = TypeArm.Catapults, Res_eat = 100, Res_stone = 100, Res_wood = 100, Res_ore = 100, Res_gold = 5, Res_power = 8, Res_anima = 0, SetTime = "00:00:00:30", Points = 2 };

			// A SetTime of "00:00:01:00" stores 60 seconds through the conversion in Arm.
			_listLabelsResultTreningArm[TypeClassArm.T3][TypeArm.Infantry] = new Arm { TypeClassArm = TypeClassArm.T3, TypeArm = TypeArm.Infantry, Res_eat = 150, Res_stone = 0, Res_wood = 150, Res_ore = 150, Res_gold = 10, Res_power = 24, Res_anima = 0, SetTime = "00:00:01:00", Points = 5 };
			_listLabelsResultTreningArm[TypeClassArm.T3][TypeArm.Shooter] = new Arm { TypeClassArm = TypeClassArm.T3, TypeArm = TypeArm.Shooter, Res_eat = 150, Res_stone = 150, Res_wood = 150, Res_ore = 0, Res_gold = 10, Res_power = 24, Res_anima = 0, SetTime = "00:00:01:00", Points = 5 };
			_listLabelsResultTreningArm[TypeClassArm.T3][TypeArm.Cavalery] = new Arm { TypeClassArm = TypeClassArm.T3, TypeArm = TypeArm.Cavalery, Res_eat = 150, Res_stone = 150, Res_wood = 0, Res_ore = 150, Res_gold = 10, Res_power = 24, Res_anima = 0, SetTime = "00:00:01:00", Points = 5 };
			_listLabelsResultTreningArm[TypeClassArm.T3][TypeArm.Catapults] = new Arm { TypeClassArm = TypeClassArm.T3, TypeArm = TypeArm.Catapults, Res_eat = 150, Res_stone = 150, Res_wood = 150, Res_ore = 150, Res_gold = 10, Res_power = 24, Res_anima = 0, SetTime = "00:00:01:00", Points = 5 };

			_listLabelsResultTreningArm[TypeClassArm.T4][TypeArm.Infantry] = new Arm { TypeClassArm = TypeClassArm.T4, TypeArm = TypeArm.Infantry, Res_eat = 1000, Res_stone = 0, Res_wood = 1000, Res_ore = 1000, Res_gold = 500, Res_power = 36, Res_anima = 0, SetTime = "00:00:02:00", Points = 15 };
			_listLabelsResultTreningArm[TypeClassArm.T4][TypeArm.Shooter] = new Arm { TypeClassArm = TypeClassArm.T4, TypeArm = TypeArm.Shooter, Res_eat = 1000, Res_stone = 1000, Res_wood = 1000, Res_ore = 0, Res_gold = 500, Res_power = 36, Res_anima = 0, SetTime = "00:00:02:00", Points = 15 };
			_listLabelsResultTreningArm[TypeClassArm.T4][TypeArm.Cavalery] = new Arm { TypeClassArm = TypeClassArm.T4, TypeArm = TypeArm.Cavalery, Res_eat = 1000, Res_stone = 1000, Res_wood = 0, Res_ore = 1000, Res_gold = 500, Res_power = 36, Res_anima = 0, SetTime = "00:00:02:00", Points = 15 };
			_listLabelsResultTreningArm[TypeClassArm.T4][TypeArm.Catapults] = new Arm { TypeClassArm = TypeClassArm.T4, TypeArm = TypeArm.Catapults, Res_eat = 1000, Res_stone = 1000, Res_wood = 1000, Res_ore = 1000, Res_gold = 500, Res_power = 36, Res_anima = 0, SetTime = "00:00:02:00", Points = 15 };

			// Reached only on the first call; later calls leave through the early return above.
			return _listLabelsResultTreningArm;
		}

		/// <summary>
		/// Reading an entry from the dictionary yields a copy, and the compiler rejects setting a
		/// property directly on an indexer result. Updates therefore require building a new Arm and
		/// assigning it back.
		/// </summary>
		public struct Arm
		{
			/// <summary>
			/// Training duration in total seconds, written only by SetTime and read through
			/// GetTime.
			/// </summary>
			private uint _seconds;

			private TypeClassArm _typeClassArm;

			private TypeArm _typeArm;

			private uint _resEat;

			private uint _resStone;

			private uint _resWood;

			private uint _resOre;

			private uint _resGold;

			private uint _resPower;

			private uint _resAnima;

			private uint _points;

			/// <summary>
			/// TypeClassArm, TypeArm and Res_anima are set-only, so code outside the struct can
			/// store these values but cannot read them back.
			/// </summary>
			public TypeClassArm TypeClassArm { set => this._typeClassArm = value;  }

			public TypeArm TypeArm { set => this._typeArm = value;  }

			public uint Res_eat { get => this._resEat; set => this._resEat = value; }

			public uint Res_stone { get => this._resStone; set => this._resStone = value; }

			public uint Res_wood { get => this._resWood; set => this._resWood = value; }

			public uint Res_ore { get => this._resOre; set => this._resOre = value; }

			public uint Res_gold { get => this._resGold; set => this._resGold = value; }

			public uint Res_power { get => this._resPower; set => this._resPower = value; }

			public uint Res_anima { set => this._resAnima = value;  }

			public uint GetTime => this._seconds; 

			/// <summary>
			/// Accepts exactly the form day:hour:minute:second and folds it into seconds; the
			/// string itself is not kept.
			/// </summary>
			public string SetTime
			{
				set {
					string[] revertTimeComponent = value.Split(':');

					// With fewer than four colon-separated parts this throws
					// IndexOutOfRangeException. An empty, non-numeric, negative or too-large part
					// makes uint.Parse throw, and parts after the fourth are ignored.
					uint day = uint.Parse(revertTimeComponent[0]);
					uint hour = uint.Parse(revertTimeComponent[1]);
					uint minute = uint.Parse(revertTimeComponent[2]);
					uint second = uint.Parse(revertTimeComponent[3]);

					// Each multiply converts one unit into the next smaller one; "00:00:01:00"
					// gives ((0*24+0)*60+1)*60+0 = 60, and "00:00:02:00" gives 120.
					this._seconds = (((day * 24u + hour) * 60u) + minute) * 60u + second;
				}
			}

			/// <summary>
			/// Set to 1, 2, 5 and 15 for T1 to T4 in the table above.
			/// </summary>
			public uint Points { get => this._points; set => this._points = value; }
		}
	}
}
