/*
 * Enumerates token activation results with values 0 to 2, then 10 and 11.
 */
namespace Obmeno.Fwk.Enumerates
{ 
    public enum ActivateTokenResult
    {
        NoExistToken,
        AlreadyActive,
        NoActivate,
        ActivateSucces = 10,
        NoResponse
    }
}
