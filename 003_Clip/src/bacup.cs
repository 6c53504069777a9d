namespace Clip
//BACKUP
{
    /// <summary>
    /// Has no members, so it adds no behaviour to the namespace.
    /// </summary>
    class bacup
    {
        //class End
    }
    //namespace End
}
