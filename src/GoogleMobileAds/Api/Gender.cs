namespace GoogleMobileAds.Api
{
    /** <summary>The gender with which to target a given ad.</summary> */
    public enum Gender
    {
        /** <summary>Describes unknown gender.</summary> */
        Unknown = 0,

        /** <summary>Describes male gender.</summary> */
        Male = 1,

        /** <summary>Describes female gender.</summary> */
        Female = 2
    }
}
