/*
 * Handler signature for code that receives one image as a raw byte array, plus its sender.
 */
namespace Hake_WPF.AudioVideoManagers {
    public delegate void JpgImageReceived(object sender, byte[] imageData);
}
