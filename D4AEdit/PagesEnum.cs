/*
 * Identifies setup wizard pages by name; their values follow declaration order, starting at zero.
 */
namespace CalbeVik
{
    public enum PagesEnum
    {
        SetupWizardStart,
        SetupWizardStep1,
        /// <summary>
        /// Has value 2, so it sits between Step1 and Step2.
        /// </summary>
        SetupWizardLeakDetectionOnly,
        SetupWizardStep2,
        SetupWizardStep3,
        SetupWizardStep4,
        SetupWizardStep5,
        SetupWizardStep6,
        SetupWizardStep7,
        SetupWizardStep8,
        SetupWizardStep9
    }
}
