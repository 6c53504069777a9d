namespace Connection {
  /// <summary>One weld of a connection, as IConnectionWeld.GetWeldStructureList reports it.</summary>
  public class weldStructureData {
  }
}
