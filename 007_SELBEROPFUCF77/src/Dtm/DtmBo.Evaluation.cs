using System.Collections.Generic;
using CWGenericBase;
using CWBaseDefinitions;
using SELBERO.PF.UCF77.DeviceDescription;

namespace SELBERO.PF.UCF77.Dtm
{
  /// <summary>
  /// The evaluation, synchronisation, error handling and local controls pages. Their values go
  /// to and come from the device with the commands of 0x61, 0x63, 0x64, 0x65, 0x40/0x41, 0x72,
  /// 0x75 and 0xEC; here is which of their rows are valid (the pages show only valid variables).
  /// Rows that share a place on a page are never valid together.
  /// </summary>
  public partial class DtmBo
  {
    #region Reactions

    partial void AddEvaluationReactions()
    {
      // Whatever sets these variables (the page, an upload, a project, the device type), they
      // decide which rows are valid.
      foreach (VAR var in new VAR[] { VAR.VarEvaluationViewSelection, VAR.VarEvaluationMethod })
      {
        foreach (CWGenericDataType obj in GetObjects(var))
        {
          obj.AddDelegate(OnEvaluationChanged);
          OnEvaluationChanged(obj);
        }
      }
      foreach (VAR var in new VAR[] { VAR.VarOutputKind1, VAR.VarOutputKind2, VAR.VarOutputTypeAnalog1, VAR.VarErrorModeAnalogOutput1 })
      {
        foreach (CWGenericDataType obj in GetObjects(var))
        {
          obj.AddDelegate(OnErrorHandlingChanged);
          OnErrorHandlingChanged(obj);
        }
      }
    }

    /// <summary>
    /// The advanced view (view selection 1) adds the values of the three beam widths. Averaging
    /// (evaluation method 1) takes the sample count, weighted averaging (2) the weighting; both
    /// share one place on the page.
    /// </summary>
    private void OnEvaluationChanged(CWGenericDataType changed)
    {
      DATASET dataset = changed.DataSet;
      bool advanced = (GetObject(dataset, (int)VAR.VarEvaluationViewSelection).Int == 1);
      int method = GetObject(dataset, (int)VAR.VarEvaluationMethod).Int;

      SetValidity(dataset, VAR.VarSmallBeamWidth, advanced);
      SetValidity(dataset, VAR.VarMediumBeamWidth, advanced);
      SetValidity(dataset, VAR.VarWideBeamWidth, advanced);
      SetValidity(dataset, VAR.VarAverageSkipCount, method == 1);
      SetValidity(dataset, VAR.VarWeighting, method == 2);
    }

    /// <summary>
    /// The error mode of an output is valid for the kind of output the device type has: a
    /// switching output 1 or 2, or the analog output 1 (switching and analog error mode of
    /// output 1 share one place). The analog output's replacement value (error mode 2) is a
    /// current for output type 0 and a voltage for output type 1.
    /// </summary>
    private void OnErrorHandlingChanged(CWGenericDataType changed)
    {
      DATASET dataset = changed.DataSet;
      string kind1 = GetObject(dataset, (int)VAR.VarOutputKind1).String;
      string kind2 = GetObject(dataset, (int)VAR.VarOutputKind2).String;
      bool analog = (kind1 == enumOutputKind.Analog.ToString());
      bool replacement = analog && (GetObject(dataset, (int)VAR.VarErrorModeAnalogOutput1).Int == 2);
      bool voltage = (GetObject(dataset, (int)VAR.VarOutputTypeAnalog1).Int == 1);

      SetValidity(dataset, VAR.VarErrorModeOutput1, kind1 == enumOutputKind.Switch.ToString());
      SetValidity(dataset, VAR.VarErrorModeOutput2, kind2 == enumOutputKind.Switch.ToString());
      SetValidity(dataset, VAR.VarErrorModeAnalogOutput1, analog);
      SetValidity(dataset, VAR.VarErrorReplacementValueCurrentOutput1, replacement && !voltage);
      SetValidity(dataset, VAR.VarErrorReplacementValueVoltageOutput1, replacement && voltage);
    }

    /// <summary>
    /// Sets whether the variable is valid and shows it again, so an open page shows or hides
    /// its row.
    /// </summary>
    private void SetValidity(DATASET dataset, VAR var, bool valid)
    {
      CWGenericDataType obj = GetObject(dataset, (int)var);
      if (obj != null && obj.Validity != valid)
      {
        obj.Validity = valid;
        ShowObject(dataset, (int)var);
      }
    }

    #endregion

    #region Helpers

    /// <summary>
    /// The values from first to last in steps of step (the items of an enumerated variable).
    /// </summary>
    private static int[] Steps(int first, int last, int step)
    {
      List<int> items = new List<int>();
      for (int item = first; item <= last; item += step)
        items.Add(item);
      return items.ToArray();
    }

    #endregion
  }
}
