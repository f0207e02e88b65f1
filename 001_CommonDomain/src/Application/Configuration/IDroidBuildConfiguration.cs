/*
 * Adds platform values to IBuildConfiguration: background and keep-alive periods as TimeSpan, a
 * silent start switch and an auth screen theme name.
 */
using System;
using Core.Framework.Extension.Application.Configuration;

namespace Common.Domain.Application.Configuration
{
    public interface IDroidBuildConfiguration : IBuildConfiguration, IShowDevelopmentFeatures
    {
        TimeSpan BackgroundActivityTimeout { get; }
        TimeSpan DefaultKeepAlivePeriod { get; }
        bool IsSilentStartEnabled { get; }
        string CustomSolsatoAuthScreenThemeName { get; }
    }
}
