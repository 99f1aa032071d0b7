/*
 * Drives SetupWizard through GoNext without showing it, choosing radio buttons by control name. It
 * checks the page order for each system type, the values a page writes into the environment, and
 * the version MainForm builds when it starts the wizard. The sequence begins at SetupWizardStart.
 * The system choice is made on the page reached by the first GoNext and decides which later pages
 * are visited.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace CalbeVik.Tests
{
    // Runs alone: the wizard sets GlobalVariables and D4ACatalogs' current source.
    [CollectionDefinition("SetupWizard", DisableParallelization = true)]
    public class SetupWizardCollection { }

    [Collection("SetupWizard")]
    public class SetupWizardTests
    {
        /// <summary>
        /// Controls.Find also searches nested containers; checking the first match also unchecks
        /// the other radio buttons in its container.
        /// </summary>
        private static void Choose(SetupWizard wizard, string radioButton)
        {
            ((RadioButton)wizard.Controls.Find(radioButton, true)[0]).Checked = true;
        }

        /// <summary>
        /// One tank skips Step3, and leak detection only goes from Step1 to LeakDetectionOnly, then
        /// Step7 and Step9. The loop stops only at Step9, so every row must reach it.
        /// </summary>
        [Theory]
        [InlineData("radioButtonOneTank", new PagesEnum[] { PagesEnum.SetupWizardStart, PagesEnum.SetupWizardStep1, PagesEnum.SetupWizardStep2,
            PagesEnum.SetupWizardStep4, PagesEnum.SetupWizardStep5, PagesEnum.SetupWizardStep6, PagesEnum.SetupWizardStep7,
            PagesEnum.SetupWizardStep8, PagesEnum.SetupWizardStep9 })]
        [InlineData("radioButtonTwoTanks", new PagesEnum[] { PagesEnum.SetupWizardStart, PagesEnum.SetupWizardStep1, PagesEnum.SetupWizardStep2,
            PagesEnum.SetupWizardStep3, PagesEnum.SetupWizardStep4, PagesEnum.SetupWizardStep5, PagesEnum.SetupWizardStep6,
            PagesEnum.SetupWizardStep7, PagesEnum.SetupWizardStep8, PagesEnum.SetupWizardStep9 })]
        [InlineData("radioButtonLeakOnly", new PagesEnum[] { PagesEnum.SetupWizardStart, PagesEnum.SetupWizardStep1,
            PagesEnum.SetupWizardLeakDetectionOnly, PagesEnum.SetupWizardStep7, PagesEnum.SetupWizardStep9 })]
        public void NextWalksThePagesOfTheChosenSystem(string system, PagesEnum[] expected)
        {
            SetupWizard wizard = new SetupWizard(D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment());
            List<PagesEnum> pages = new List<PagesEnum> { wizard.Page };
            wizard.GoNext();
            pages.Add(wizard.Page);
            Choose(wizard, system);
            while (wizard.Page != PagesEnum.SetupWizardStep9)
            {
                wizard.GoNext();
                pages.Add(wizard.Page);
            }
            Assert.Equal(expected, pages.ToArray());
        }

        [Fact]
        public void EachStartOfTheWizardBuildsTheChosenVersion()
        {
            using (MainForm form = new MainForm(null, false))
            {
                // StartWizard is private, so it is invoked by reflection. The callback passed to
                // CloseDialogs picks list index 0 in SelVersionForm on the first start and index 1
                // on the second.
                MethodInfo start = typeof(MainForm).GetMethod("StartWizard", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (int choice in new[] { 0, 1 })
                    global::AppDialogsTests.CloseDialogs(() => start.Invoke(form, null), f =>
                    {
                        if (f is SelVersionForm)
                        {
                            ((ListBox)f.Controls["listBoxVersions"]).SelectedIndex = choice;
                            f.DialogResult = DialogResult.OK;
                        }
                    });
                // The second start, on 1.09, shows a new wizard on a new 1.09 file.
                Assert.Equal(109, global::CatalogsTests.Source(form).ItemDef.Version);
            }
        }

        [Fact]
        public void NextWritesThePageToTheEnvironment()
        {
            D4AItemEnvironment env = D4AItemDef.GetItemDef(116).NewDefaultPersistentEnvironment();
            SetupWizard wizard = new SetupWizard(env);
            // The first GoNext leaves the start page. The second leaves Step1 and is expected to
            // write the tank count and units into the environment and the tank count into
            // GlobalVariables.
            wizard.GoNext();
            Choose(wizard, "radioButtonTwoTanks");
            Choose(wizard, "radioButtonCentimeters");
            wizard.GoNext();
            Assert.Equal("2", env.GetItem("eVsNumberOfTanks").GetValueDisplayString());
            Assert.Equal("CM-LITER", env.GetItem("eVsTANKUnits").GetValueDisplayString());
            Assert.Equal(2, GlobalVariables.NumberOfTanks);
        }
    }
}
