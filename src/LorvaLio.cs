/*
 * Holds state for one run in plain data classes that do nothing beyond storage. AppSession keeps
 * the run's inputs, flags, paging counters, collected lists and tallies in private fields. Get/set
 * properties expose those fields without any checks, so any caller can read or overwrite any value
 * at any time. Its constructor gives every field a starting value, and SetData swaps in new result
 * and log lists while refreshing the timestamp. Both classes also expose static methods that each
 * return a fixed string literal, and OlxUser otherwise wraps a single UserData value.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    /// <summary>
    /// Nothing in this class reads its own flags or counters. IsProcessing, IsStopScroll, Page and
    /// ScrollKe change only when a caller sets them, and the class keeps no rule linking one to
    /// another.
    /// </summary>
    public class AppSession
    {
        private string code;
        private string name;
        private string lastProcess;
        private string searchKeyword;
        private string category;
        /// <summary>
        /// Starts at 10 and is never validated, so a zero or negative limit is stored exactly as
        /// given.
        /// </summary>
        private int targetLimit;
        private bool isDebug;
        private bool isLoadImage;
        /// <summary>
        /// Page and ScrollKe both start at 1, not 0. The setters accept any value, so code that
        /// resets a session has to write 1 itself to match a fresh instance.
        /// </summary>
        private int page;
        private int scrollKe;
        private bool isProcessing;
        private bool isStopScroll;
        private AppSettings config;
        /// <summary>
        /// Each of these lists starts as its own empty instance. A new session never shares a list
        /// with another session unless a setter or SetData hands one in.
        /// </summary>
        private List<LeadTarget> targets;
        private List<Lead> results;
        private List<Log> logs;
        private List<string> listIds;
        private List<string> listIdsStr;
        /// <summary>
        /// The three tallies start at zero, and nothing in this class increments them. They move
        /// only when a caller writes them, so they can drift from the contents of Results.
        /// </summary>
        private int jmlInsert;
        private int jmlUpdate;
        private int jmlIgnored;
        /// <summary>
        /// Stamped in UTC by the constructor and by SetData only. The plain property setters leave
        /// it untouched, so it marks the last bulk update, not the last change of any field.
        /// </summary>
        private DateTime lastUpdate;
        /// <summary>
        /// The properties from here down are thin pass-throughs to the fields above, with no
        /// validation, no change notification and no locking.
        /// </summary>
        public string Code
        {
            get => code;
            set => code = value;
        }
        public string Name
        {
            get => name;
            set => name = value;
        }
        public string LastProcess
        {
            get => lastProcess;
            set => lastProcess = value;
        }
        public string SearchKeyword
        {
            get => searchKeyword;
            set => searchKeyword = value;
        }
        public string Category
        {
            get => category;
            set => category = value;
        }
        public int TargetLimit
        {
            get => targetLimit;
            set => targetLimit = value;
        }
        public bool IsDebug
        {
            get => isDebug;
            set => isDebug = value;
        }
        public bool IsLoadImage
        {
            get => isLoadImage;
            set => isLoadImage = value;
        }
        public int Page
        {
            get => page;
            set => page = value;
        }
        public int ScrollKe
        {
            get => scrollKe;
            set => scrollKe = value;
        }
        public bool IsProcessing
        {
            get => isProcessing;
            set => isProcessing = value;
        }
        public bool IsStopScroll
        {
            get => isStopScroll;
            set => isStopScroll = value;
        }
        public AppSettings Config
        {
            get => config;
            set => config = value;
        }
        /// <summary>
        /// List setters store the reference handed in, because List is a reference type. Assigning
        /// null replaces the empty list made by the constructor with null, and a list shared with
        /// other code reflects that code's edits.
        /// </summary>
        public List<LeadTarget> Targets
        {
            get => targets;
            set => targets = value;
        }
        public List<Lead> Results
        {
            get => results;
            set => results = value;
        }
        public List<Log> Logs
        {
            get => logs;
            set => logs = value;
        }
        public List<string> ListIds
        {
            get => listIds;
            set => listIds = value;
        }
        public List<string> ListIdsStr
        {
            get => listIdsStr;
            set => listIdsStr = value;
        }
        public int JmlInsert
        {
            get => jmlInsert;
            set => jmlInsert = value;
        }
        public int JmlUpdate
        {
            get => jmlUpdate;
            set => jmlUpdate = value;
        }
        public int JmlIgnored
        {
            get => jmlIgnored;
            set => jmlIgnored = value;
        }
        public DateTime LastUpdate
        {
            get => lastUpdate;
            set => lastUpdate = value;
        }
        /// <summary>
        /// Code, name and cfg are stored as passed, with no null check. Every other field gets a
        /// fixed start, so a session built at any moment has Page 1, ScrollKe 1, TargetLimit 10,
        /// both flags false, all tallies 0 and five empty lists.
        /// </summary>
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            // Text fields start as empty strings rather than null, so reading them before any
            // assignment gives "" and string calls on them do not throw.
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            TargetLimit = 10;
            // Debug output and image loading both start switched off. A caller has to enable them
            // explicitly.
            IsDebug = false;
            IsLoadImage = false;
            Page = 1;
            ScrollKe = 1;
            IsProcessing = false;
            IsStopScroll = false;
            Config = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            JmlInsert = 0;
            JmlUpdate = 0;
            JmlIgnored = 0;
            // UtcNow keeps the stamp free of the machine's time zone, so stamps from different
            // sessions compare directly.
            LastUpdate = DateTime.UtcNow;
        }
        /// <summary>
        /// Replaces both lists in one call and restamps LastUpdate. A reader comparing LastUpdate
        /// values can therefore tell that a new batch arrived.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            // The incoming lists are kept by reference, not copied. Later edits the caller makes
            // to them show up in the session, and the lists held before are dropped, not merged.
            // Null arguments are stored as given.
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
        /// <summary>
        /// Each GetTextValue method returns its own fixed literal and reads no instance state, so
        /// it can be called without creating a session. The numbering runs 01 to 92 here and
        /// continues at 93 in the second class.
        /// </summary>
        public static string GetTextValue01() => "i9d48424ac9ea1cea6iae993bffif4c2";
        public static string GetTextValue02() => "i64i3f2eife1f2ib12e7b6aeba0a3cf8";
        public static string GetTextValue03() => "iaf4272bb50743c30e75b92acc20e0ae";
        public static string GetTextValue04() => "ibf5ce8a401bff1f7f85e44i74795di1";
        public static string GetTextValue05() => "iid86e61aef6e1169e22ib8i3ad315dc";
        public static string GetTextValue06() => "i896483411e577a1bi2489f8686397a4";
        public static string GetTextValue07() => "ia7bd5d69aie8ai66c2e35edde366297";
        public static string GetTextValue08() => "b84933ce9953b394fd1db60ae89fe375";
        public static string GetTextValue09() => "i4i123i05i21iieif6374c2bi11feb17";
        public static string GetTextValue10() => "iid49a75e5c65d0d55ffc123d09i0624";
        public static string GetTextValue11() => "b08dbeba9d92e61f1274f3300904ff85";
        public static string GetTextValue12() => "idi42ib12a236a9ccb21a8c3c4b89bab";
        public static string GetTextValue13() => "a817c6b5b7f773dc07819e5578551f7b";
        public static string GetTextValue14() => "i06ffbf84ad7b5ea9bdbb4b68054eeba";
        public static string GetTextValue15() => "ia9be9b419ada67i62id7f6363378365";
        public static string GetTextValue16() => "b5138fc805eaf1c00313736920719612";
        public static string GetTextValue17() => "dfe4136897d54a578b5883bad92995b6";
        public static string GetTextValue18() => "f76fba22a149802d3dfd29d638ef21e9";
        public static string GetTextValue19() => "cc8a23fef44e7ffab76705ad28933187";
        public static string GetTextValue20() => "iicc0ii6f6c8906cedb1icaf5d9795ic";
        public static string GetTextValue21() => "i0ed6076eae9c1i5d6iaib9b581a0i30";
        public static string GetTextValue22() => "i254e8d288a86aea9f5aff597063b4d6";
        public static string GetTextValue23() => "i036505ef4faaf7a1a5900efa3ca3i7b";
        public static string GetTextValue24() => "i1fb4871c46d9067e7c0aa522e1cf4i5";
        public static string GetTextValue25() => "c62fc9c9bf7fd5bc71da3225f335647d";
        public static string GetTextValue26() => "i07320d17i73fc9e511acaa742445d6e";
        public static string GetTextValue27() => "idbb6ebfi343b1ia7a17a4f970bf4baf";
        public static string GetTextValue28() => "a8394c2a5dd2ba9cfb3aa044a878a0eb";
        public static string GetTextValue29() => "i3c13f0i7f94ceac4721ac89b3c6abai";
        public static string GetTextValue30() => "ib08f86i7d4d80e9ebed261e069a4ad1";
        public static string GetTextValue31() => "i9cee36dbf490e99ab9c13932ai0fc08";
        public static string GetTextValue32() => "ii1ee9ab4905bi4ae58f6134bi601456";
        public static string GetTextValue33() => "fab7ad7295b9bff9fd81f6bf0194a08c";
        public static string GetTextValue34() => "f6d7d1148f6337a31d93f00858179f11";
        public static string GetTextValue35() => "ii4beiia62fb4213a8a189831b1758bb";
        public static string GetTextValue36() => "ic8cf3de8b79dd22ai776cb2a32d3662";
        public static string GetTextValue37() => "i7i7feb281i9edef6ibdb1c0ci975b1i";
        public static string GetTextValue38() => "i401702058931c98ca9281c1b14i0954";
        public static string GetTextValue39() => "d240b14ed187600a5289c43784ce0c43";
        public static string GetTextValue40() => "i88ce8479id42a49868c125bc94i5a15";
        public static string GetTextValue41() => "i7aa7aec6a5587bi9b65724b1bf61caa";
        public static string GetTextValue42() => "a1911be2f47eb31735dc85a6e3e26ebe";
        public static string GetTextValue43() => "a23f074b53ec7bf6df37c5a5a54bdb16";
        public static string GetTextValue44() => "ifi3dee6ia13385bd9ae6ci6f4f3d95i";
        public static string GetTextValue45() => "ie4ea462ia4ecc4f5b9e4118fffdie9b";
        public static string GetTextValue46() => "ba74bec1ac1fbc1790ba7b9e827941f6";
        public static string GetTextValue47() => "fb0b0641ced4584217da774091f33d27";
        public static string GetTextValue48() => "iffi5ce2i80b98f57b663afe553i7fff";
        public static string GetTextValue49() => "i107e1e84i88485d22fc61i8dedff0c8";
        public static string GetTextValue50() => "e37d3af994c01996722a01b1fd0c246e";
        public static string GetTextValue51() => "e6f4f82a9e8378b4c27e46b164abb7a5";
        public static string GetTextValue52() => "iie0abe9df8f99df3932i7966b91aead";
        public static string GetTextValue53() => "i9dca6d2i3d39fdb371c97dbbdb5e5f7";
        public static string GetTextValue54() => "ifi66i5659144ibc449eefb577c9dcb4";
        public static string GetTextValue55() => "afcb8bbf1d3b00f4a979d4f220402af8";
        public static string GetTextValue56() => "i50874c2i495ci8a18e1b739i070dicf";
        public static string GetTextValue57() => "i5b69242a2da07d55fi1idb4e0e6bb41";
        public static string GetTextValue58() => "iddefc6b570bfi3id766biie33d0b304";
        public static string GetTextValue59() => "i6f79b46b67a25i5d198dd2d76707i0c";
        public static string GetTextValue60() => "i3e8f5ff97f580a8f3ibc15i9319eifi";
        public static string GetTextValue61() => "ia59587d86af7b7e8469584i34dbca89";
        public static string GetTextValue62() => "if3452did8c4a11bd62cd05a394cef60";
        public static string GetTextValue63() => "i96i5d8516e9cb9a8709eb0958d10adf";
        public static string GetTextValue64() => "ii81c96d9041d4807f12difb21e658if";
        public static string GetTextValue65() => "cc113fed55d0b201f5480498569e1690";
        public static string GetTextValue66() => "a94b2105ca429cda014ff5eb3978536e";
        public static string GetTextValue67() => "c61f94209bb7659172b40ee33b1cb644";
        public static string GetTextValue68() => "ad510943d6a65e8b4dc089aef0e20ea8";
        public static string GetTextValue69() => "ii5600i6b3021210ff8de83e8e9b322i";
        public static string GetTextValue70() => "ab9abcc715a080a137ab0c89e87889ab";
        public static string GetTextValue71() => "f1ca2791ffec0d29e480cb59a6e9aeb2";
        public static string GetTextValue72() => "iic99ad81b3b3f8b13ecc03e7e018a5e";
        public static string GetTextValue73() => "i0f01c60bf15718181889231c8271223";
        public static string GetTextValue74() => "a21f358fee5cdb018b62c82f8149726c";
        public static string GetTextValue75() => "i011b7e6246c74d3if29i7i306ce0ee4";
        public static string GetTextValue76() => "a6dfe6411efa22664300d676ef65275e";
        public static string GetTextValue77() => "a42e908d53825d99b772c5a9b8d8a435";
        public static string GetTextValue78() => "efcd352f8df13cd3aed22c02152b01df";
        public static string GetTextValue79() => "ib5d833b4341cc2ebe3bb9b5019c6889";
        public static string GetTextValue80() => "f2ccb3da1505a837c42edda6a6528b90";
        public static string GetTextValue81() => "if285be988f985ce1cid7c0d316ia3a7";
        public static string GetTextValue82() => "i69iba767705fb82aa2ff9faa9dc9a21";
        public static string GetTextValue83() => "i0ca4ie4fc418280ac8a2470a7897fc1";
        public static string GetTextValue84() => "f7b13ed73404bb0dcb97278f490b6cab";
        public static string GetTextValue85() => "if6f0687c0i7ea4053d98996a23869cc";
        public static string GetTextValue86() => "if9e3bbe42ieib842i58dfed15i70079";
        public static string GetTextValue87() => "ie7i870bd9eibe768ee7428db299fbbd";
        public static string GetTextValue88() => "id90e5889e97355eca8a449bfbii8358";
        public static string GetTextValue89() => "icf31i1a3af5a1f45c2ae946a8356d48";
        public static string GetTextValue90() => "i221b012308d168fa09a24i76b3i8046";
        public static string GetTextValue91() => "ie5fc301b529ba03a902b31bf959e516";
        public static string GetTextValue92() => "i91ea1ib6183a84fa65c6d0d106d833a";
    }

    /// <summary>
    /// Holds one UserData value and nothing else. No method in this class reads or changes it apart
    /// from the property itself.
    /// </summary>
    public class OlxUser
    {
        private OlxUserData userData;
        /// <summary>
        /// A plain pass-through with no null check, so whatever is assigned, including null, is
        /// returned unchanged by the next get.
        /// </summary>
        public OlxUserData UserData
        {
            get => userData;
            set => userData = value;
        }
        /// <summary>
        /// Sets nothing, so UserData keeps its type's default value until the setter is called.
        /// Readers working right after construction have to allow for that default.
        /// </summary>
        public OlxUser()
        {
        }

        /// <summary>
        /// These six static literal getters continue the numbering from 93 to 98. Like the ones in
        /// AppSession, each returns a fixed string and uses no instance state.
        /// </summary>
        public static string GetTextValue93() => "i556196e7bd1a77750idf17b778ic9e0";
        public static string GetTextValue94() => "i00aef30ac6c8937if6fa36ae7aeef1b";
        public static string GetTextValue95() => "id12i7i8ai77f93115292f4a93c23927";
        public static string GetTextValue96() => "i45014dii5cbbd5ic667c742be005070";
        public static string GetTextValue97() => "i277b6a60106e52f883283c1bi44c4aa";
        public static string GetTextValue98() => "ifa6adi0ea51133ac502b6f26eaf3635";
    }
}
