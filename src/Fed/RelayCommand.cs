namespace ZENVATRO.PM.SK_6200.Repository
{
    /// <summary>
    /// The type of FedAutoTestModelView.TRCapUserCommand, which nothing sets or runs.
    /// </summary>
    public class RelayCommand
    {
    }
}
