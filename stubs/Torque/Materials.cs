// Stand-in for the GarageGames.Torque engine (not available): materials, looked up by name only.
using GarageGames.Torque.Core;

namespace GarageGames.Torque.Materials
{
    public class RenderMaterial : TorqueObject { }

    public class SimpleMaterial : RenderMaterial { }
}
