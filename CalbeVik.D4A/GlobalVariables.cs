/*
 * Holds process-wide settings shared through static properties with no locking. Defaults are
 * AuthFlag false, Units true, Multiplier false, NumberOfTanks 0 and D3Upgrade false; MulDepItems
 * stays null until assigned, for example by D4AOp.multListsetup.
 */
using System.Collections.Generic;

namespace CalbeVik
{
	public static class GlobalVariables
	{
		private static bool authf = false;
		private static bool galInch = true;
		private static int numTanks;
		private static bool upgrade;
		private static bool mulActive = false;
		private static List<string> muldItems;
		
		public static bool AuthFlag {
			get {
				return authf;
			}
			
			set {
				authf = value;
			}
		}
		
		public static bool Units {
			get {
				return galInch;
			}
			
			set {
				galInch = value;
			}
		}
		
		public static bool Multiplier {
			get {
				return mulActive;
			}
			
			set {
				mulActive = value;
			}
		}

		public static int NumberOfTanks
		{
			get
			{
				return numTanks;
			}

			set
			{
				numTanks = value;
			}
		}

		public static bool D3Upgrade
		{
			get
			{
				return upgrade;
			}

			set
			{
				upgrade = value;
			}
		}
		public static List<string> MulDepItems
		{
			get
			{
				// Returns the stored list itself, so a change made through any caller is seen by
				// all.
				return muldItems;
			}
			set
			{
				muldItems = value;
			}
		}
		
		
		
	}
}
