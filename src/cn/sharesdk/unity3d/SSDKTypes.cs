/*
 * Two token-passing delegate signatures and a ResponseState enum numbered from 0.
 */
namespace cn.sharesdk.unity3d {
	public delegate void sendWXRefreshToken (string token);


	public delegate void sendWXRequestToken (string uid,string token);

	public enum ResponseState {
		
     	Begin ,//开始
     	
     	Success ,//成功
     	
     	Fail ,//失败
     	
     	Cancel ,//取消
     	
        /// <summary>
        /// Takes the implicit value 4.
        /// </summary>
        BeginUPLoad,//开始UPLOAD
	}
}
