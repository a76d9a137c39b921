namespace BriviVik.Mgmt
{
    //자료보관장소구분(내장, 외장, 2차 외장)
    public enum EmStorageType
    {
        /// <summary>
        /// None is 0, so the default value means no storage has been chosen.
        /// </summary>
        None = 0,
        DefSDCard = 1,
        SecondarySDCard = 2,
    }
}
