/*
 * Contract for building a fresh DataPackage that starts at a given date.
 */
using System;
using VELTEVIA.Data;
using VELTEVIA.Common;

namespace VELTEVIA.DataAccess
{
    public interface IDataCreator
    {
        DataPackage Create(DateTime startDate, BaseSettingsService settingsService);
    }
}
