/*
 * Describes one graphic to exchange: its import options, its bindings, the exchange file path, and
 * whether that file is deleted after import or on disconnect.
 */
using melretro.GBI.Common.Models;
using System;

namespace melretro.GBI.Common.Interfaces
{
    public interface IGalaxyGraphic
    {
        ImportOptions ImportOptions { get; }
        IGalaxyBindable Bindings { get; set; }
        String ExchangeFilePath { get; set; }
        Boolean DeleteExchangeFileAfterImport { get; set; }
        Boolean DeleteExchangeFileOnDisconnect { get; set; }

    }
}
