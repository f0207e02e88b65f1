/*
 * Builds a fixed table of broker configurations keyed by string and hands it to callers through
 * one property. The table is created on the first read of the property and kept in a private
 * field. Later reads return that same dictionary object instead of rebuilding it. Each entry is a
 * BrokerConfiguration built from positional constructor arguments: strings, booleans, one integer
 * and two web addresses. Nothing here reads files or the network to build the table; every value
 * is written directly in the constructor calls.
 */
using System.Collections.Generic;
using Common.Domain.Application.Configuration;
using Core.BrokerConfiguration;

namespace Mobile.Droid.miriNex
{
    /// <summary>
    /// Implements IPrecompiledBrokerConfigurationSetProvider by exposing Set, which is its only
    /// member besides the backing field. The class is sealed and has no constructor of its own, so
    /// it holds no state until Set is first read. The table's contents are fixed here. Any change
    /// to brokers, flags or addresses is made by editing the constructor calls in the getter below.
    /// Because the same dictionary instance is handed out on every read, all holders of one
    /// provider instance share one table.
    /// </summary>
    public sealed class DroidPrecompiledBrokerConfigurationSetProvider : IPrecompiledBrokerConfigurationSetProvider
    {
        /// <summary>
        /// Stays null from construction until the first successful read of Set, and is assigned
        /// only inside that getter. After that it keeps pointing at the same dictionary for the
        /// life of the provider. If the dictionary build throws, the assignment in the getter never
        /// runs, so the field stays null. The next read of Set then tries the whole build again.
        /// </summary>
        private Dictionary<string, IBrokerConfiguration> _set;

        /// <summary>
        /// Keys use the default ordinal, case-sensitive string comparer, so "CALVONIA" and "calvonia"
        /// count as different keys. A lookup must match the key's casing and spacing exactly;
        /// "Sales Demo" and "Traders Way" contain spaces. In every entry the key equals the third
        /// constructor argument, and new entries should keep them the same. The first argument and
        /// the list address are often shared by several keys: "lantario", "calnora", "cyvavo",
        /// "renvivel", "jalmeren" and "syrilia" all point at the lantario list. So one list
        /// address does not identify one key.
        /// </summary>
        public Dictionary<string, IBrokerConfiguration> Set
        {
            // Builds the dictionary on the first read and returns the stored one on every read
            // after that. Callers receive the live Dictionary object, not a copy or a read-only
            // view. An Add, Remove or indexer assignment by one caller therefore changes what
            // every later reader of this provider sees. A caller using the indexer with a key that
            // is not present gets a KeyNotFoundException. TryGetValue or ContainsKey avoids that
            // exception, for example for "traders way" written in lower case without matching
            // spaces.
            get
            {
                // The null check is what makes the build happen only once per provider instance.
                // With one thread reading, the first call takes this branch, and each later call
                // skips straight to the return. For example, three reads in a row build the table
                // once and return the same reference three times.
                if (_set == null)
                {
                    _set = new Dictionary<string, IBrokerConfiguration>
                    {
                        {
                            "obvenor", new BrokerConfiguration("dorbera", @"obveNor", "obvenor", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/dorbera/plist", false, false, false, string.Empty, 0, false, @"https://broker01.example/", false)
                        },
                        {
                            "melrerix", new BrokerConfiguration("melrelin", @"Aussie Online Markets", "melrerix", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/melrelin/plist", false, false, false, string.Empty, 0, false, @"http://www.broker02.example", false)
                        },
                        {
                            "melrerix2", new BrokerConfiguration("melrelin", @"MELRERIX", "melrerix2", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/melrelin/plist", false, false, false, string.Empty, 0, false, @"https://broker03.example", false)
                        },
                        {
                            "CALVONIA", new BrokerConfiguration("calvonia", @"CALVONIA", "CALVONIA", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/calvonia/plist", false, false, false, string.Empty, 0, false, @"http://broker04.example/", false)
                        },
                        {
                            "ObveVia", new BrokerConfiguration("obvevia", @"ObveVia", "ObveVia", false, false, true, true, false, false, false, false, true, false, false, false, true, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/obvevia/plist", false, false, false, string.Empty, 0, false, @"http://www.broker05.example/", false)
                        },
                        {
                            "BelsaVio", new BrokerConfiguration("belsavio", @"BelsaVio", "BelsaVio", false, true, true, true, false, false, true, false, true, false, false, false, true, true, true, true, @"belsavio", "https://plist.quotecloud.example/cs/belsavio/plist", false, false, false, string.Empty, 0, false, @"http://www.broker06.example/", false)
                        },
                        {
                            "Sales Demo", new BrokerConfiguration("sales", @"Sales Demo", "Sales Demo", false, false, true, true, true, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/sales/plist", false, false, false, string.Empty, 0, false, @"http://www.vendor.example/", false)
                        },
                        {
                            "Teldalio", new BrokerConfiguration("ctrader", @"Teldalio", "Teldalio", false, true, true, true, false, false, true, false, true, true, false, false, true, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/crossbroker/plist", false, false, false, string.Empty, 0, false, @"http://www.vendor.example/", false)
                        },
                        {
                            "TeldalioCN", new BrokerConfiguration("ctrader", @"TeldalioCN", "TeldalioCN", false, true, true, true, false, false, true, false, true, true, false, false, true, true, true, true, string.Empty, "https://plist.quotes.example/cs/ctradercn1/plist", false, false, false, string.Empty, 0, false, @"http://www.vendor.example/", false)
                        },
                        {
                            "NordaDex", new BrokerConfiguration("nordadex", @"NordaDex", "NordaDex", false, true, true, true, true, false, true, false, true, false, false, false, true, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/nordadex/plist", false, false, false, string.Empty, 0, false, @"http://www.broker07.example/", false)
                        },
                        {
                            "Traders Way", new BrokerConfiguration("sybezo", @"Trader's Way", "Traders Way", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/sybezo/plist", false, false, false, string.Empty, 0, false, @"http://www.broker08.example/", false)
                        },
                        {
                            "milavel", new BrokerConfiguration("milavel", @"MILAVEL", "milavel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/milavel/plist", false, false, false, string.Empty, 0, false, @"https://secure.broker09.example", false)
                        },
                        {
                            "brivavio", new BrokerConfiguration("brivavio", @"ACORN BIT", "brivavio", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/brivavio/plist", false, false, false, string.Empty, 0, false, @"https://broker10.example", false)
                        },
                        {
                            "melsavel", new BrokerConfiguration("melsavel", @"AGI Markets", "melsavel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/melsavel/plist", false, false, false, string.Empty, 0, false, @"https://www.broker11.example", false)
                        },
                        {
                            "teltalia", new BrokerConfiguration("teltalia", @"AGS MARKETS", "teltalia", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/teltalia/plist", false, false, false, string.Empty, 0, false, @"https://www.broker12.example", false)
                        },
                        {
                            "calnora", new BrokerConfiguration("lantario", @"Alba Brokers", "calnora", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lantario/plist", false, false, false, string.Empty, 0, false, @"https://broker13.example", false)
                        },
                        {
                            "zenreramarketsltd", new BrokerConfiguration("zenrera", @"ZenreRa Markets Ltd", "zenreramarketsltd", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/zenrera/plist", false, false, false, string.Empty, 0, false, @"https://broker14.example", false)
                        },
                        {
                            "minenor", new BrokerConfiguration("minenor", @"ObtaVik", "minenor", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/minenor/plist", false, false, false, string.Empty, 0, false, @"http://www.broker15.example", false)
                        },
                        {
                            "fennevel", new BrokerConfiguration("fennevel", @"FENNEVEL", "fennevel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/fennevel/plist", false, false, false, string.Empty, 0, false, @"https://www.broker16.example", false)
                        },
                        {
                            "norletra", new BrokerConfiguration("norletra", @"Norletra Global", "norletra", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/norletra/plist", false, false, false, string.Empty, 0, false, @"https://www.broker17.example", false)
                        },
                        {
                            "bellelin", new BrokerConfiguration("bellelin", @"BELLELIN", "bellelin", false, true, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/bellelin/plist", false, false, false, string.Empty, 0, false, @"http://broker18.example/", false)
                        },
                        {
                            "dorbera", new BrokerConfiguration("dorbera", @"DorbeRa", "dorbera", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/dorbera/plist", false, false, false, string.Empty, 0, false, @"https://broker19.example", false)
                        },
                        {
                            "weltalor", new BrokerConfiguration("weltalor", @"WeltaLor", "weltalor", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/weltalor/plist", false, false, false, string.Empty, 0, false, @"https://www.broker20.example", false)
                        },
                        {
                            "melmetro", new BrokerConfiguration("nordadex", @"Big Taurus", "melmetro", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/nordadex/plist", false, false, false, string.Empty, 0, false, @"https://www.broker21.example", false)
                        },
                        {
                            "privavia", new BrokerConfiguration("privavia", @"BINS Markets", "privavia", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/privavia/plist", false, false, false, string.Empty, 0, false, @"https://broker22.example", false)
                        },
                        {
                            "veldeza", new BrokerConfiguration("veldeza", @"VeldeZa", "veldeza", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/veldeza/plist", false, false, false, string.Empty, 0, false, @"https://broker23.example", false)
                        },
                        {
                            "renvifen", new BrokerConfiguration("renvifen", @"BP", "renvifen", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/renvifen/plist", false, false, false, string.Empty, 0, false, @"http://www.broker24.example", false)
                        },
                        {
                            "btc", new BrokerConfiguration("privorix", @"BTC", "btc", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/privorix/plist", false, false, false, string.Empty, 0, false, @"https://www.broker25.example", false)
                        },
                        {
                            "evrotec", new BrokerConfiguration("evrotec", @"EVROTEC", "evrotec", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/evrotec/plist", false, false, false, string.Empty, 0, false, @"https://www.broker26.example/", false)
                        },
                        {
                            "lanbevia", new BrokerConfiguration("lanbevia", @"LANBEVIA", "lanbevia", false, false, true, true, false, false, true, false, true, false, false, false, true, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lanbevia/plist", false, false, false, string.Empty, 0, false, @"https://www.broker27.example/uk", false)
                        },
                        {
                            "altazo", new BrokerConfiguration("altazo", @"ALTAZO", "altazo", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/altazo/plist", false, false, false, string.Empty, 0, false, @"https://broker28.example/company/", false)
                        },
                        {
                            "cytenor", new BrokerConfiguration("jalterex", @"CIS Brokers", "cytenor", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/jalterex/plist", false, false, false, string.Empty, 0, false, @"https://broker29.example", false)
                        },
                        {
                            "garrevan", new BrokerConfiguration("garrevan", @"Garrevan", "garrevan", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/garrevan/plist", false, false, false, string.Empty, 0, false, @"http://forex.broker30.example", false)
                        },
                        {
                            "dornevo", new BrokerConfiguration("minenor", @"CPT Markets Limited", "dornevo", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/minenor/plist", false, false, false, string.Empty, 0, false, @"http://www.broker31.example", false)
                        },
                        {
                            "ctraderalpha", new BrokerConfiguration("ctrader", @"cTrader Alpha", "ctraderalpha", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/ctrader/plist", false, false, false, string.Empty, 0, false, @"https://vendor.example", false)
                        },
                        {
                            "cyvavio", new BrokerConfiguration("cyvavio", @"Bull Sphere", "cyvavio", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/cyvavio/plist", false, false, false, string.Empty, 0, false, @"https://www.broker32.example", false)
                        },
                        {
                            "brireno", new BrokerConfiguration("brireno", @"Dollars Markets", "brireno", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/brireno/plist", false, false, false, string.Empty, 0, false, @"https://www.broker33.example", false)
                        },
                        {
                            "evvivio", new BrokerConfiguration("evvivio", @"EVVIVIO", "evvivio", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/evvivio/plist", false, false, false, string.Empty, 0, false, @"https://www.broker34.example", false)
                        },
                        {
                            "valmevo", new BrokerConfiguration("valmevo", @"ESB FX", "valmevo", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/valmevo/plist", false, false, false, string.Empty, 0, false, @"https://www.broker35.example", false)
                        },
                        {
                            "mellarix", new BrokerConfiguration("mellarix", @"Fair Forex", "mellarix", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/mellarix/plist", false, false, false, string.Empty, 0, false, @"https://help.broker36.example/hc/en-us", false)
                        },
                        {
                            "cyvavo", new BrokerConfiguration("lantario", @"Fiber Markets", "cyvavo", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lantario/plist", false, false, false, string.Empty, 0, false, @"https://broker37.example", false)
                        },
                        {
                            "obvetor", new BrokerConfiguration("obvetor", @"Obvetor", "obvetor", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/obvetor/plist", false, false, false, string.Empty, 0, false, @"https://www.broker38.example", false)
                        },
                        {
                            "lanrenex", new BrokerConfiguration("lanrenex", @"Lanrenex", "lanrenex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lanrenex/plist", false, false, false, string.Empty, 0, false, @"https://www.broker39.example", false)
                        },
                        {
                            "fendafen", new BrokerConfiguration("fendafen", @"FLTH", "fendafen", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/fendafen/plist", false, false, false, string.Empty, 0, false, @"https://www.broker40.example", false)
                        },
                        {
                            "ixneno", new BrokerConfiguration("ixneno", @"IxneNo", "ixneno", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/ixneno/plist", false, false, false, string.Empty, 0, false, @"https://www.broker41.example", false)
                        },
                        {
                            "solsato", new BrokerConfiguration("solsato", @"Solsato", "solsato", false, true, false, true, true, true, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/solsato/plist", true, false, false, string.Empty, 0, false, @"http://broker42.example", false)
                        },
                        {
                            "valrerel", new BrokerConfiguration("valrerel", @"VALREREL Platform", "valrerel", false, true, true, true, false, false, true, false, true, false, false, false, false, false, true, true, string.Empty, "https://plist.quotecloud.example/cs/valrerel/plist", false, false, false, string.Empty, 0, false, @"https://www.broker43.example", false)
                        },
                        {
                            "ixvofen", new BrokerConfiguration("ixvofen", @"IXVOFEN TRADES LIMITED", "ixvofen", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/ixvofen/plist", false, false, false, string.Empty, 0, false, @"https://trade.broker44.example", false)
                        },
                        {
                            "lanlabex", new BrokerConfiguration("lanlabex", @"LANLABEX", "lanlabex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lanlabex/plist", false, false, false, string.Empty, 0, false, @"http://www.broker45.example", false)
                        },
                        {
                            "alnezo", new BrokerConfiguration("alnezo", @"ALNEZO", "alnezo", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotes-alt.example/cs/alnezo/plist", false, false, false, string.Empty, 0, false, @"https://www.broker46.example", false)
                        },
                        {
                            "fxprocn", new BrokerConfiguration("obvevia", @"ObveVia China", "fxprocn", false, false, true, true, false, false, false, false, true, false, false, false, true, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/obvevia/plist", false, false, false, string.Empty, 0, false, @"http://www.broker05.example/", false)
                        },
                        {
                            "fxprogroup", new BrokerConfiguration("fxpromirror", @"ObveVia GM", "fxprogroup", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/fxpromirror/plist", false, false, false, string.Empty, 0, false, @"http://www.broker05.example/", false)
                        },
                        {
                            "renvivel", new BrokerConfiguration("lantario", @"Gann Markets", "renvivel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lantario/plist", false, false, false, string.Empty, 0, false, @"https://broker47.example", false)
                        },
                        {
                            "evvarex", new BrokerConfiguration("renlario", @"GMT CENTRUM", "evvarex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/renlario/plist", false, false, false, string.Empty, 0, false, @"https://broker48.example", false)
                        },
                        {
                            "jalmeren", new BrokerConfiguration("lantario", @"Jalmeren", "jalmeren", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lantario/plist", false, false, false, string.Empty, 0, false, @"https://broker49.example", false)
                        },
                        {
                            "velsavik", new BrokerConfiguration("weltalor", @"VelsaVik", "velsavik", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/weltalor/plist", false, false, false, string.Empty, 0, false, @"https://broker50.example", false)
                        },
                        {
                            "zendelor", new BrokerConfiguration("zendelor", @"ZENDELOR", "zendelor", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/zendelor/plist", false, false, false, string.Empty, 0, false, @"https://www.broker51.example", false)
                        },
                        {
                            "alrelio", new BrokerConfiguration("gtech", @"G Tech International", "alrelio", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/gtech/plist", false, false, false, string.Empty, 0, false, @"https://broker52.example", false)
                        },
                        {
                            "seldaza", new BrokerConfiguration("melrelin", @"iBex Markets", "seldaza", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/melrelin/plist", false, false, false, string.Empty, 0, false, @"https://www.broker53.example", false)
                        },
                        {
                            "belsaviocn", new BrokerConfiguration("belsavio", @"BelsaVio", "belsaviocn", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, @"belsavio", "https://plist.quotes.example/cs/belsavio/plist", false, false, false, string.Empty, 0, false, @"http://www.broker06.example/", false)
                        },
                        {
                            "belsavioeu", new BrokerConfiguration("belsavio", @"BelsaVio (EU) Ltd", "belsavioeu", false, true, true, true, false, false, true, false, true, false, false, false, true, true, true, true, @"belsavio", "https://plist.quotecloud.example/cs/belsavio/plist", false, false, false, string.Empty, 0, false, @"http://www.broker06.example", false)
                        },
                        {
                            "belsaviosc", new BrokerConfiguration("belsavio", @"Raw Trading Ltd", "belsaviosc", false, true, true, true, false, false, true, false, true, false, false, false, true, true, true, true, @"belsavio", "https://plist.quotecloud.example/cs/belsavio/plist", false, false, false, string.Empty, 0, false, @"http://www.broker06.example", false)
                        },
                        {
                            "quaralix", new BrokerConfiguration("quaralix", @"ICM.COM", "quaralix", false, false, true, true, false, false, true, false, true, false, false, false, true, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/quaralix/plist", false, false, false, string.Empty, 0, false, @"http://www.broker54.example", false)
                        },
                        {
                            "cynelin", new BrokerConfiguration("omf", @"Cynelin", "cynelin", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/omf/plist", false, false, false, string.Empty, 0, false, @"https://www.broker55.example", false)
                        },
                        {
                            "veldanex", new BrokerConfiguration("veldanex", @"Veldanex Group Limited", "veldanex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/veldanex/plist", false, false, false, string.Empty, 0, false, @"https://broker56.example", false)
                        },
                        {
                            "kimuratrading", new BrokerConfiguration("sollevo", @"Sollevo", "kimuratrading", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/sollevo/plist", false, false, false, string.Empty, 0, false, @"http://broker57.example", false)
                        },
                        {
                            "syrilia", new BrokerConfiguration("lantario", @"Lotas Capital", "syrilia", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lantario/plist", false, false, false, string.Empty, 0, false, @"https://broker58.example", false)
                        },
                        {
                            "dalbetia", new BrokerConfiguration("dalbetia", @"LP TRADES", "dalbetia", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/dalbetia/plist", false, false, false, string.Empty, 0, false, @"http://broker59.example", false)
                        },
                        {
                            "jalterex", new BrokerConfiguration("jalterex", @"MADIS CAPITAL", "jalterex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/jalterex/plist", false, false, false, string.Empty, 0, true, @"https://www.broker60.example", false)
                        },
                        {
                            "lornevex", new BrokerConfiguration("obvetor", @"LorneVex", "lornevex", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/obvetor/plist", false, false, false, string.Empty, 0, false, @"https://broker61.example", false)
                        },
                        {
                            "zenlador", new BrokerConfiguration("zenlador", @"MFX TRADES", "zenlador", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/zenlador/plist", false, false, false, string.Empty, 0, false, @"https://broker62.example", false)
                        },
                        {
                            "alsalin", new BrokerConfiguration("alsalin", @"AlsaLin", "alsalin", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/alsalin/plist", false, false, false, string.Empty, 0, false, @"https://broker63.example", false)
                        },
                        {
                            "ixrodex", new BrokerConfiguration("onepro", @"OnePro Global Ltd", "ixrodex", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/onepro/plist", false, false, false, string.Empty, 0, false, @"https://www.broker64.example", false)
                        },
                        {
                            "elroto", new BrokerConfiguration("elroto", @"Opel FX", "elroto", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/elroto/plist", false, false, false, string.Empty, 0, false, @"https://www.broker65.example", false)
                        },
                        {
                            "telmemex", new BrokerConfiguration("telmemex", @"Telmemex", "telmemex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/telmemex/plist", false, false, false, string.Empty, 0, false, @"https://www.broker66.example", false)
                        },
                        {
                            "lorbetor", new BrokerConfiguration("lorbetor", @"Lorbetor", "lorbetor", false, true, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lorbetor/plist", false, false, false, string.Empty, 0, false, @"http://broker67.example/", false)
                        },
                        {
                            "lorbetoreu", new BrokerConfiguration("lorbetoruk", @"Lorbetor EU Limited", "lorbetoreu", false, true, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/lorbetoruk/plist", false, false, false, string.Empty, 0, false, @"https://www.broker67.example/eu", false)
                        },
                        {
                            "lorbetorsv", new BrokerConfiguration("lorbetor", @"Lorbetor Markets SV Limited", "lorbetorsv", false, true, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/lorbetor/plist", false, false, false, string.Empty, 0, false, @"https://www.broker67.example/int", false)
                        },
                        {
                            "lorbetoruk", new BrokerConfiguration("lorbetoruk", @"Lorbetor - Europe", "lorbetoruk", false, true, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lorbetoruk/plist", false, false, false, string.Empty, 0, false, @"http://broker67.example/uk/", false)
                        },
                        {
                            "obberel", new BrokerConfiguration("obberel", @"PFH Markets", "obberel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/obberel/plist", false, false, false, string.Empty, 0, false, @"https://broker68.example/", false)
                        },
                        {
                            "pockettrader", new BrokerConfiguration("pockettrader", @"Pocket Trader", "pockettrader", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotes.example/cs/pockettrader/plist", false, false, false, string.Empty, 0, false, @"http://www.vendor.example", false)
                        },
                        {
                            "lantario", new BrokerConfiguration("lantario", @"Lantario", "lantario", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lantario/plist", false, false, false, string.Empty, 0, false, @"https://www.broker69.example/", false)
                        },
                        {
                            "renlario", new BrokerConfiguration("renlario", @"RenlaRio", "renlario", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/renlario/plist", false, false, false, string.Empty, 0, false, @"https://broker70.example", false)
                        },
                        {
                            "caldemex", new BrokerConfiguration("caldemex", @"Purple Trading", "caldemex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/caldemex/plist", false, false, false, string.Empty, 0, false, @"http://www.broker71.example", false)
                        },
                        {
                            "welrivik", new BrokerConfiguration("welrivik", @"WelriVik", "welrivik", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/welrivik/plist", false, false, false, string.Empty, 0, false, @"http://www.broker72.example/", false)
                        },
                        {
                            "dratavel", new BrokerConfiguration("dratavel", @"Rochis Capital", "dratavel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/dratavel/plist", false, false, false, string.Empty, 0, false, @"https://www.broker73.example", false)
                        },
                        {
                            "privorix", new BrokerConfiguration("privorix", @"RSG", "privorix", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/privorix/plist", false, false, false, string.Empty, 0, false, @"http://www.broker74.example", false)
                        },
                        {
                            "calravel", new BrokerConfiguration("peldebex", @"CalraVel", "calravel", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/peldebex/plist", false, false, false, string.Empty, 0, false, @"https://broker75.example", false)
                        },
                        {
                            "scm", new BrokerConfiguration("scm", @"Scandinavian Capital Markets", "scm", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/scm/plist", false, false, false, string.Empty, 0, false, @"https://www.broker76.example", false)
                        },
                        {
                            "skilling", new BrokerConfiguration("skilling", @"Skilling", "skilling", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/skilling/plist", false, false, false, string.Empty, 0, false, @"http://www.broker77.example", false)
                        },
                        {
                            "zendavex", new BrokerConfiguration("zendavex", @"ZENDAVEX", "zendavex", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/zendavex/plist", false, false, false, string.Empty, 0, false, @"https://www.broker78.example", false)
                        },
                        {
                            "alratix", new BrokerConfiguration("cyvotor", @"SV Trading", "alratix", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/cyvotor/plist", false, false, false, string.Empty, 0, false, @"https://www.broker79.example", false)
                        },
                        {
                            "dorbetec", new BrokerConfiguration("jalterex", @"Swiss Flow", "dorbetec", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/jalterex/plist", false, false, false, string.Empty, 0, false, @"https://broker80.example", false)
                        },
                        {
                            "tellator", new BrokerConfiguration("tellator", @"TIO Markets", "tellator", false, false, true, true, true, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/tellator/plist", false, false, false, string.Empty, 0, false, @"https://broker81.example", false)
                        },
                        {
                            "cyvotor", new BrokerConfiguration("cyvotor", @"Tradeview Markets", "cyvotor", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/cyvotor/plist", false, false, false, string.Empty, 0, false, @"http://www.broker82.example", false)
                        },
                        {
                            "cytetia", new BrokerConfiguration("weltalor", @"CyteTia", "cytetia", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/weltalor/plist", false, false, false, string.Empty, 0, false, @"https://broker83.example", false)
                        },
                        {
                            "garrazo", new BrokerConfiguration("weltalor", @"GarraZo", "garrazo", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/weltalor/plist", false, false, false, string.Empty, 0, false, @"https://broker84.example/", false)
                        },
                        {
                            "jalvonia", new BrokerConfiguration("jalvonia", @"United Trading", "jalvonia", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/jalvonia/plist", false, false, false, string.Empty, 0, false, @"https://www.broker85.example", false)
                        },
                        {
                            "lanbevia2", new BrokerConfiguration("lanbevia", @"LANBEVIA", "lanbevia2", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/lanbevia/plist", false, false, false, string.Empty, 0, false, @"https://broker86.example", false)
                        },
                        {
                            "fenmenix", new BrokerConfiguration("peldebex", @"VRTO Bank", "fenmenix", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/peldebex/plist", false, false, false, string.Empty, 0, false, @"https://broker87.example", false)
                        },
                        {
                            "brameto", new BrokerConfiguration("brameto", @"Brameto", "brameto", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/brameto/plist", false, false, false, string.Empty, 0, false, @"http://www.broker88.example/", false)
                        },
                        {
                            "xte", new BrokerConfiguration("xte", @"XTE", "xte", false, false, true, true, false, false, true, false, true, false, false, false, false, true, true, true, string.Empty, "https://plist.quotecloud.example/cs/xte/plist", false, false, false, string.Empty, 0, false, @"https://www.broker89.example", false)
                        },
                        {
                            "alvaza", new BrokerConfiguration("alvaza", @"AlvaZa", "alvaza", false, false, true, true, false, false, false, false, false, false, false, false, false, false, true, false, string.Empty, "https://plist.quotecloud.example/cs/alvaza/plist", false, false, false, string.Empty, 0, false, @"https://www.broker90.example", false)
                        }
                    };
                }

                // Reached both right after the first build and on every later read. It returns the
                // same reference each time, so callers comparing two reads with ReferenceEquals
                // get true. Set does not return null once a build has succeeded, because the field
                // is only assigned from a fully built dictionary.
                return _set;
            }
        }
    }
}
