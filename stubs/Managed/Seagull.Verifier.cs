// Stand-in for the maker's verifier libraries: the driver and interop objects that native slots hold.
namespace Seagull.VerifierSetup { internal class VerifierDriverPerDocUI { } }
namespace Seagull.Services.Verifier.Client { internal class VerifierInterop { } }
