namespace BraviRa.Models
{
	/// <summary>
    /// 命名共享Cookie
	/// </summary>
	public class CookieNameList
	{
		public CookieNameList() {}

		/// <summary>
		/// 管理员Cookie
		/// </summary>
		public static readonly string CookieNameAdminVerify= "AdminLoginCookie";

		/// <summary>
		/// 管理员预订单Cookie
		/// </summary>
        public static readonly string CookieNameAdminCart = "AdminCart";

        /// <summary>
        /// 当前预订网站用户Cookie（正式）
        /// </summary>
        public static readonly string CookieNameUserVerifyID = "UserLoginCookie";

        /// <summary>
        /// 记录用户预订单的Cookie
        /// </summary>
        public static readonly string CookieNameBookingCart = "BookingCart";

        /// <summary>
        /// 匿名用户预定标记的Cookie,如果有这个Cookie那么匿名用户将无法预定
        /// </summary>
        public static readonly string CookieNameAnonymousUserHasBooked = "AnonymousUserHasBooked";
    
	}
}
