// Espacio de nombres que importan ManagerBuyCar y ManagerSeleccionNivel. Las animaciones de la interfaz
// (AnimacionFadeGUI, FadeAlphaTweenUI) están en el espacio de nombres global.
namespace CMLib.Animation
{
}
