using CWBaseDefinitions;

namespace SELBERO.PF.UCF77.Dtm
{
  public partial class DtmBo
  {
    /// <summary>
    /// The device's event list (the diagnosis list): the communication module writes every event
    /// the device reported since the connect into it, one serialized event per line.
    /// </summary>
    partial void AddFrameServiceReactions()
    {
      SetVar(VAR.displayListDiagnosisList, DATATYPES.CW_DATATYPE_STRING, "");
      SetReadOnly(VAR.displayListDiagnosisList);
    }
  }
}
