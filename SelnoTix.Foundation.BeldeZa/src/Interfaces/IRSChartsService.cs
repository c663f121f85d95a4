/*
 * Returns chart output for a user from eChartType requests plus a route XML string, either as a
 * typed OutputItem list or an untyped Array.
 */
using System;
using System.Collections.Generic;
using SelnoTix.Foundation.BeldeZa.RSChartsServiceReference;
using ASInterfaces.UserInterfaces;

namespace SelnoTix.Foundation.BeldeZa.Interfaces {
    public interface IRSChartsService : IDisposable {
        List<OutputItem> GetSelectedChartItemList(IUser user, eChartType[] requestList, string recalcRouteXML);
        Array GetDefaultChartSet(IUser user, eChartType[] requestList,string recalcRouteXML);
    }
}
