namespace JalnoFen.Common.BaseClasses
{
    /// <summary>
    /// Tool IDs posted with a finished action.
    /// </summary>
    public enum lorraFenToolID
    {
        SystemSecurityAdvisor
    }
}
