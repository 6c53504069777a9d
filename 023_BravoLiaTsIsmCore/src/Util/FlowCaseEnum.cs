/*
 * Four cases numbered from 1, so UPDATE_FROM_REPOSITORY is 4.
 */
namespace BravoLia.TsIsmCore.Util
{
    public enum FlowCaseEnum
    {
        CREATE_NEW_REPOSITORY = 1, CREATE_NEW_FROM_REPOSITORY, UPDATE_REPOSITORY, UPDATE_FROM_REPOSITORY
    }
}
