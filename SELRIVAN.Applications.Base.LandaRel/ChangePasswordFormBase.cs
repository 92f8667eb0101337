namespace SELRIVAN.Applications.Base.LandaRel
{
    /// <summary>
    /// Base of the password dialog that MainFormBase opens by the name "ChangePasswordForm".
    /// </summary>
    public class ChangePasswordFormBase : SELRIVAN.Common.ValnoVel.ValnoVelBase
    {
    }
}
