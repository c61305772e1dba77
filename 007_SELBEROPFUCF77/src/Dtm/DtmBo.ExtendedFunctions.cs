using System.IO;
using System.Windows.Forms;
using SELBERO.DTM.BusinessObject;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// The Additional dialog of the configuration window (ctrlDisplayExtendedFunctions): load and
  /// save the device parameters, print the parameter pages, open the help.
  /// </summary>
  public partial class DtmBo
  {
    #region Extended functions

    partial void AddExtendedFunctionReactions()
    {
      AddReaction(VAR.ButtonSaveData, (dataset, value) => ExportData());
      AddReaction(VAR.ButtonLoadData, (dataset, value) => ImportData());
      AddReaction(VAR.ButtonPrint, (dataset, value) => PrintDocumentation());
      AddReaction(VAR.ButtonHelp, (dataset, value) => ShowHelp());
    }

    /// <summary>
    /// Writes the device parameters to the csv, txt or xml file the user picks; false when the
    /// user cancels or the file cannot be written.
    /// </summary>
    public bool ExportData()
    {
      return new ExportImportDeviceData(Tracer, this).ExportToFile();
    }

    /// <summary>
    /// Reads the device parameters back from the file the user picks. A file of another device
    /// type, or one that is not such a file, is refused with its message.
    /// </summary>
    public bool ImportData()
    {
      return new ExportImportDeviceData(Tracer, this).ImportFromFile();
    }

    /// <summary>
    /// The documentation of the parameter pages (as the frame's print gets it for the
    /// configuration function) as a page in the temp folder, shown by the help viewer for
    /// printing; false when there is nothing to print.
    /// </summary>
    public bool PrintDocumentation()
    {
      string html = GetPrintMenu(VAR.MenuParameter.ToString()).GetPrintHtml(DTMModule);
      bool rtrn = html != "";

      if (rtrn)
      {
        string file = Path.Combine(Path.GetTempPath(), DTMModule.DtmDeviceName + "_" + VAR.MenuParameter.ToString() + ".html");
        File.WriteAllText(file, html);
        Help.ShowHelp(null, file);
      }

      return rtrn;
    }

    #endregion
  }
}
