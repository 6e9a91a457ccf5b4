/*
 * Declares the native entry points of xmpc.dll and one managed helper around them. The xmp_*
 * functions take a player pointer made by xmp_player_create as their first argument. The xmpc_*
 * functions work on library-wide state, set up with xmpc_global_init and ended with
 * xmpc_global_deinit. Status changes reach managed code through callbacks whose delegates use the
 * cdecl convention. createThumbnail copies two file paths into native memory as null-terminated
 * strings in the system code page, calls the private thumbnail function and returns its result
 * code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security;
using System.IO;

namespace WindowsAssitant
{
    public class xmpcInterface
    {
        /// <summary>
        /// Callback shape for xmp_register_callback. It passes back a raw pointer and an integer
        /// state, both as the native side supplies them.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void CallbackDelegate(IntPtr arg, int state);

        /// <summary>
        /// Callback shape for xmpc_register_callback. The native char pointer is marshaled into a
        /// managed string using the system code page, before the handler runs.
        /// </summary>
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate void CallbackFunDelegate(IntPtr arg, [MarshalAs(UnmanagedType.LPStr)]String msg);

        /// <summary>
        /// The returned pointer is what the other xmp_* functions take as their first argument, up
        /// to xmp_stop and xmp_player_destroy.
        /// </summary>
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern IntPtr xmp_player_create();

        /// <summary>
        /// Registers the callback on one player pointer and passes a second pointer along with it.
        /// The delegate must stay reachable while the native side can call it.
        /// </summary>
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_register_callback(IntPtr hand, [MarshalAs(UnmanagedType.FunctionPtr)] CallbackDelegate call, IntPtr thishand);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_attach_native_window(IntPtr arg, IntPtr arg1);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int xmp_duration_get(IntPtr arg);//获取总时间

        /// <summary>
        /// The path is a raw pointer rather than a string, so the caller must build a
        /// null-terminated native buffer, as createThumbnail does.
        /// </summary>
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_play(IntPtr arg, IntPtr path);
        //  在线视频  create-》(xmp_switch--》xmp_toggle_pause)*N--》xmp_stop
        //  播放本地视频create-》xmp_play--》xmp_stop

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_stop(IntPtr arg);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_toggle_pause(IntPtr arg, int ispause);

        /// <summary>
        /// Takes no player pointer. With no CharSet given, the file string is marshaled as an ANSI
        /// string.
        /// </summary>
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_set_loglevel(int level, int log, string file, int file_level);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_volume_set(IntPtr arg, int volume);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_preset_startup_volume(IntPtr arg, int volume);//设置初始音量

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_position_step(IntPtr arg, int secend);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_position_get(IntPtr arg);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_player_destroy(IntPtr arg);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_position_set(IntPtr arg, int second);

        /// <summary>
        /// Takes the player pointer and an int second, like xmp_position_set.
        /// </summary>
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_preset_start_time(IntPtr arg, int second);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_buffer_duration_get(IntPtr arg);//date_time

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_toggle_mute(IntPtr arg, int mute);//设置静音

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_volume_get(IntPtr arg);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_get_playstate(IntPtr arg);

        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmp_preset_disable_display(IntPtr arg, int disable);//不开视频画面

        /// <summary>
        /// Private and never wrapped here. Its third parameter is a double, while the
        /// xmpc_toolbox_thumbnail variant that createThumbnail uses takes ints.
        /// </summary>
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        static extern int xmp_get_thumbnail(IntPtr arg, IntPtr arg1, double param1, int param2);


        //=============================================下面是重构后的代码
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_register_callback([MarshalAs(UnmanagedType.FunctionPtr)] CallbackFunDelegate call, IntPtr userdata);

        //设置logger
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_global_logger(String std_level, String file_level, String path, int logtype );

        //设置logger类型，可以实时设置，打开日志会影响代码执行效率，可以再界面上做一个按钮实时打开关闭日志
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_logger_set(int logtype);

        //初始化库
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_global_init();

        //退出时调用
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_global_deinit();

        //url播放，webv代表窗体，present，清晰度，xmpc代表会调用current的值,Play()
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_play(IntPtr url, IntPtr Whd, String present);
        
        //停止播放释放资源
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_stop();

        //pause传入1代表暂停，pause传入0代表暂停，串作为播放和暂停按钮
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_pause(int pause);

        //设置静音
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_mute( int mute);

        //设置音量
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_volume( int volume);

        //播放视频定位ms
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_position(long position);

        //视频倍速和听力秒数呢,1代表正常
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_speed( int speed);

        //音频通道类型,0x010 :stero 左右声道   0x110:left 0x100:right
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_audio_channel_change( int channel_type);

        //设置缩略图
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        private static extern int xmpc_toolbox_thumbnail(IntPtr arg, IntPtr arg1, int param1, int param2);
        
        //音轨切换
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_track_change(int mediatype,int trackId);

        //字幕加载
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_subtitle_load(String file_path);

        //字幕移动时间ms
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern void xmpc_subtitle_adjust_time(long time_offset);

        //在线视频切换调用
        [DllImport("xmpc.dll", CallingConvention = CallingConvention.Cdecl), SuppressUnmanagedCodeSecurity]
        public static extern int xmpc_switch(IntPtr url, String present);

        /// <summary>
        /// Produces a thumbnail through xmpc_toolbox_thumbnail and returns the native result code
        /// unchanged, after logging it with the source path. Any exception is logged by message and
        /// thrown again to the caller.
        /// </summary>
        public static int createThumbnail(string spath, string jpgpath, int param1, int param2)
        {
            IntPtr ptrSrc = IntPtr.Zero;
            IntPtr ptrDst = IntPtr.Zero;
            try
            {
                string path = System.IO.Path.GetDirectoryName(spath);

                // Encoding.Default is the system ANSI code page, so a path character missing from
                // that page is replaced during encoding.
                byte[] bytes = System.Text.Encoding.Default.GetBytes(spath);
                // One extra byte is reserved for the terminating zero that the native side needs
                // to find the end of the string.
                ptrSrc = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length + 1);
                System.Runtime.InteropServices.Marshal.Copy(bytes, 0, ptrSrc, bytes.Length);
                // Writes the zero at offset bytes.Length, just after the copied text, which makes
                // the buffer a C string.
                System.Runtime.InteropServices.Marshal.WriteByte(ptrSrc, bytes.Length, 0);

                // The output path gets the same encoding and zero-terminated buffer as the source
                // path.
                byte[] dstbytes = System.Text.Encoding.Default.GetBytes(jpgpath);
                ptrDst = System.Runtime.InteropServices.Marshal.AllocHGlobal(dstbytes.Length + 1);
                System.Runtime.InteropServices.Marshal.Copy(dstbytes, 0, ptrDst, dstbytes.Length);
                System.Runtime.InteropServices.Marshal.WriteByte(ptrDst, dstbytes.Length, 0);

                // param1 and param2 are passed to the native function unchanged.
                int err = xmpc_toolbox_thumbnail(ptrSrc, ptrDst, param1, param2);
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, "生成缩略图结果=" + err+"   spurce="+spath);
                return err;
            }
            catch (Exception e)
            {
                // The log holds only the message text; the exception itself still reaches the
                // caller.
                RuntimeLog.WriteLine(RuntimeLog.LogType.Normal, e.Message);
                throw e;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrSrc);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptrDst);
            }
        }
    }
}
