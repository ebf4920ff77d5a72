namespace com.quavanex.enovwebjalvovansettings {
    public partial class ENOVWebJalvoVanSettings {
        /// <summary>The program entry: the J# main.</summary>
        public static void Main(string[] args) {
            main(args);
        }
    }
}
