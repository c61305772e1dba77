/*
 * Lists the quality states a data value can carry, grouped into bad, uncertain and good variants
 * in that order.
 */
namespace SELBERO.DTM.SingleDataAccess.Data
{
    public enum enumFDTQualityBits
    {
        /// <summary>
        /// With no explicit values, members number from zero in declaration order, so Type_bad is
        /// what an unset field of this type holds.
        /// </summary>
        Type_bad,
        Type_badConfigurationError,
        Type_badNotConnected,
        Type_badDeviceFailure,
        Type_badSensorFailure,
        Type_badLastKnownValue,
        Type_badCommFailure,
        Type_badOutOfService,
        Type_badWaitingForInitialData,
        Type_uncertain,
        Type_uncertainLastUsableValue,
        Type_uncertainSensorNotAccurate,
        Type_uncertainEUExceeded,
        Type_uncertainSubNormal,
        Type_good,
        Type_goodLocalOverride
    }
}
