// Stand-in for the host API (see stubs/README.md): the host's licensed configuration, the option
// XS_CONFIGURATION of the open model (options.txt), the full configuration when it has none.
using System;

namespace Tekla.Structures
{
    public static class ModuleManager
    {
        public enum ProgramConfigurationEnum
        {
            CONFIGURATION_FULL,
            CONFIGURATION_CONSTRUCTION_MODELING,
            CONFIGURATION_PROJECT_MANAGEMENT,
            CONFIGURATION_VIEWER
        }

        public static ProgramConfigurationEnum Configuration =>
            Enum.TryParse(ModelFolder.Option("XS_CONFIGURATION"), out ProgramConfigurationEnum c) ? c : ProgramConfigurationEnum.CONFIGURATION_FULL;
    }
}
