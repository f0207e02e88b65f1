/*
 * Takes either a registration method or a named event with string data. Because it is IDisposable,
 * whoever owns it must dispose it.
 */
using System;
using System.Collections.Generic;
using Common.Domain.CId;

namespace Mobile.ViewModels.Services.Analytic
{
    /// <summary>
    /// Sends app events to Facebook.
    /// </summary>
    public interface IFacebookAppEventsLogger : IDisposable
    {
        void SendRegistrationEvent(CIdAccountRegistrationMethod registrationMethod);

        void LogEvent(string eventName, Dictionary<string, string> data);
    }
}
