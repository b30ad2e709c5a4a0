namespace DraveLio.Model
{
    /// <summary>
    /// Group of a project in the project list (GroupId): SD-card projects 1, projects read from
    /// the device memory 2, log projects 3.
    /// </summary>
    public enum EProjectGroupType
    {
        SDCARD_SOLUTION_DATA = 1,
        GET_READ_SOLUTION_DATA = 2,
        LOG_SOLUTION_DATA = 3,
    }
}
