// Stand-in for the DarkTonic MasterAudio library: only its namespace, which src imports but does not use. Not the real library.
namespace DarkTonic.MasterAudio {
}
