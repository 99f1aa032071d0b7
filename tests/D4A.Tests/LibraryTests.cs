/*
 * Checks the D4A library without a device. It covers both item definitions, default environments,
 * CSV files, word conversion, comparison, version conversion, input rules and rule printing. Most
 * tests start from a definition's default persistent environment, change a few items by display
 * string, and check the result through display strings or raw words. Only
 * CsvKeepsValuesAndMetadata touches the static GlobalVariables, which ReadCsv is expected to set
 * from the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalbeVik;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void BothDefinitionsLoadWithTheSameItems()
	{
		// Exactly versions 109 and 116 must be available; their sorted item name lists must match,
		// and every item in each definition must carry a single DocNum entry.
		Assert.Equal(new[] { 109, 116 }, D4AItemDef.AvailableDefs.Select(d => d.Version).OrderBy(v => v));
		List<string> names = D4AItemDef.GetItemDef(109).GetItemNames().OrderBy(n => n).ToList();
		Assert.Equal(names, D4AItemDef.GetItemDef(116).GetItemNames().OrderBy(n => n));
		foreach (D4AItemDef def in D4AItemDef.AvailableDefs)
			foreach (string name in names)
				Assert.Single(def.GetItem(name).DocNum);
	}

	/// <summary>
	/// Each row pairs a definition version with the release name it reports and the display name of
	/// enum value 2 in ChTankSel, which differs between the two versions.
	/// </summary>
	[Theory]
	[InlineData(109, "1.09", "TANK 2")]
	[InlineData(116, "1.16", "TANK B")]
	public void DefaultEnvironmentOfEachVersion(int version, string release, string tank2)
	{
		D4AItemDef def = D4AItemDef.GetItemDef(version);
		D4AItemEnvironment env = def.NewDefaultPersistentEnvironment();
		Assert.Equal(def.GetItemNames().Count(), env.GetItemNames().Count());
		// Reading every item's display strings only checks that no default value fails to format.
		foreach (D4AItem item in env.GetAllItems())
			item.GetValueDisplayStrings();
		Assert.Equal(release, def.ReleaseName);
		// The eVvdCodeVersion item of a default environment holds the release, e.g. "1.16" for
		// version 116.
		Assert.Equal(release, env.GetItem("eVvdCodeVersion").GetValueDisplayString());
		Assert.Equal(tank2, def.GetEnumGroup("ChTankSel").GetEnum(2).DisplayName);
	}

	[Fact]
	public void CsvKeepsValuesAndMetadata()
	{
		D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
		env.GetItem("eVsAIN2ChTankSel").SetStringValue(0, "TANK B");
		env.GetItem("eVdTANK1Diameter").SetStringValue(0, "-12.5");
		((D4AItemUINT32)env.GetItem("pSerialNumber")).SetRawValue(0, 3246548755u);
		// Backslashes, a newline and a colon in Company and JobName check that such text comes
		// back unchanged from the CSV.
		env.Company = "A\\B\nC:\\new";
		env.JobName = "job: 7";
		// GlobalVariables are set before writing and changed before reading, so the final asserts
		// can show that ReadCsv restores 2 tanks and Units false from the file.
		GlobalVariables.NumberOfTanks = 2;
		GlobalVariables.Units = false;
		string file = Path.GetTempFileName();
		try
		{
			D4ACsv.WriteCsv(file, env);
			GlobalVariables.NumberOfTanks = 1;
			GlobalVariables.Units = true;
			List<string> unknown, missing;
			D4AItemEnvironment back = D4ACsv.ReadCsv(file, out unknown, out missing);
			Assert.Empty(unknown);
			Assert.Empty(missing);
			foreach (D4AItem item in env.GetAllItems())
				Assert.Equal(item.GetStringValues(), back.GetItem(item.Name).GetStringValues());
			Assert.Equal("-12.5", back.GetItem("eVdTANK1Diameter").GetValueDisplayString());
			Assert.Equal(env.Company, back.Company);
			Assert.Equal(env.JobName, back.JobName);
			Assert.Equal(env.Date, back.Date);
			Assert.Equal(2, GlobalVariables.NumberOfTanks);
			Assert.False(GlobalVariables.Units);
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void TextValueSetsAnItemWithoutEnumGroups()
	{
		D4AItemUINT16 item = new D4AItemUINT16(0, 1, 0, 65535);
		item.SetStringValue(0, "7");
		Assert.Equal(7, item.GetRawValue(0));
	}

	[Fact]
	public void NegativeSint32GoesToWordsAndBack()
	{
		D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
		env.GetItem("eVdTANK1Diameter").SetStringValue(0, "-0.1");
		// "-0.1" yields the words 0xFFFF 0xFFFF, the 32-bit two's complement of -1, so the item
		// holds tenths; writing those words into another such item reads back as "-0.1".
		ushort[] words = env.GetItem("eVdTANK1Diameter").GetWordArray();
		Assert.Equal(new ushort[] { 0xFFFF, 0xFFFF }, words);
		env.GetItem("eVdTANK2Diameter").SetWordArray(words);
		Assert.Equal("-0.1", env.GetItem("eVdTANK2Diameter").GetStringValue(0));
		((D4AItemUINT32)env.GetItem("pSerialNumber")).SetRawValue(0, 3246548755u);
		// 3246548755 is 0xC1826713, so the words come high half first: 0xC182, then 0x6713.
		Assert.Equal(new ushort[] { 0xC182, 0x6713 }, env.GetItem("pSerialNumber").GetWordArray());
	}

	[Fact]
	public void CsvReportsUnknownAndFillsMissing()
	{
		string file = Path.GetTempFileName();
		try
		{
			// The file has the version header, one name the 116 definition lacks and one it has;
			// every other item is reported missing and keeps its default, e.g. eVsNumberOfTanks
			// reads "1".
			File.WriteAllText(file, "##D4AFileVersion:116\neVsNoSuchItem, 3\neVsTANKUnits, CM-LITER\n");
			List<string> unknown, missing;
			D4AItemEnvironment env = D4ACsv.ReadCsv(file, out unknown, out missing);
			Assert.Equal(new[] { "eVsNoSuchItem" }, unknown);
			Assert.Contains("eVsNumberOfTanks", missing);
			Assert.DoesNotContain("eVsTANKUnits", missing);
			Assert.Equal("1", env.GetItem("eVsNumberOfTanks").GetValueDisplayString());
			Assert.Equal("CM-LITER", env.GetItem("eVsTANKUnits").GetValueDisplayString());
		}
		finally
		{
			File.Delete(file);
		}
	}

	[Fact]
	public void CompareFindsTheOneChangedItem()
	{
		D4AItemDef def = D4AItemDef.GetItemDef(116);
		D4AItemEnvironment left = def.NewDefaultPersistentEnvironment();
		D4AItemEnvironment right = def.NewDefaultPersistentEnvironment();
		right.GetItem("eVdTANK2FullDepth").SetStringValue(0, "50");
		// Only the names of items whose values differ are returned, so one change gives a
		// one-element list.
		Assert.Equal(new[] { "eVdTANK2FullDepth" }, D4AOp.CompareEnvironments(left, right));
	}

	[Fact]
	public void ItemsOfOtherNamesAreNotEqual()
	{
		D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
		Assert.False(env.GetItem("eVdTANK1Diameter").Equals(env.GetItem("eVdTANK2Diameter")));
	}

	[Fact]
	public void ConvertVersionRenamesTank2()
	{
		D4AItemEnvironment old = D4AItemDef.GetItemDef(109).NewDefaultPersistentEnvironment();
		// On 109, an AIN3 tank selection of "TANK 2" must become "TANK B" on 116 without any
		// conversion messages.
		old.GetItem("eVsAIN3ChTankSel").SetStringValue(0, "TANK 2");
		List<string> messages;
		D4AItemEnvironment converted = D4AOp.ConvertVersion(old, 116, out messages);
		Assert.Equal(116, converted.ItemDef.Version);
		Assert.Equal("TANK B", converted.GetItem("eVsAIN3ChTankSel").GetValueDisplayString());
		Assert.Empty(messages);
	}

	[Fact]
	public void GetItemDefRefusesUnknownVersions()
	{
		// Versions are ints shown with two decimals, so 120 reads "1.20"; a version above 116 asks
		// for an upgrade, while 105 gets the "1.05 or lower" message.
		Exception e = Assert.Throws<Exception>(() => D4AItemDef.GetItemDef(120));
		Assert.Equal("This Version of D4A Edit does not support D4A version 1.20. You must upgrade D4A Edit to Read / Write to this controller.", e.Message);
		e = Assert.Throws<Exception>(() => D4AItemDef.GetItemDef(105));
		Assert.Equal("D4A Edit does not support D4A version 1.05 or lower", e.Message);
	}

	[Fact]
	public void InputCheckFlagsTwoPrimaryInputsOnOneTank()
	{
		D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
		env.GetItem("eVsAIN1ChTankSel").SetStringValue(0, "TANK A");
		env.GetItem("eVsAIN4PrioritySel").SetStringValue(0, "PRIMARY");
		// inputCheck returns true when it flags a problem: with AIN4 set to PRIMARY but only AIN1
		// on TANK A, nothing is flagged, and putting AIN4 on TANK A too is flagged.
		Assert.False(RulesEngine.inputCheck(env));
		env.GetItem("eVsAIN4ChTankSel").SetStringValue(0, "TANK A");
		Assert.True(RulesEngine.inputCheck(env));
	}

	[Fact]
	public void RulePrintKeepsParenthesesOfTheRightOperand()
	{
		// Rule.Parse reads postfix notation: "10 4 3 - -" subtracts (4 - 3) from 10. Subtraction
		// does not associate, so the right operand keeps its parentheses, while the left-nested
		// "10 4 - 3 -" prints without any.
		Assert.Equal("10 - (4 - 3)", Rule.Parse("10 4 3 - -").PrettyPrint(null));
		Assert.Equal("10 - 4 - 3", Rule.Parse("10 4 - 3 -").PrettyPrint(null));
	}
}
