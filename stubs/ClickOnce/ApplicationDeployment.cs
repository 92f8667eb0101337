// Stand-in for System.Deployment.Application (ClickOnce), written for this project: a program run
// here is never network deployed, so there is no current deployment and no update to check.
using System;

namespace System.Deployment.Application
{
    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment() { }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Not deployed."); }
        }

        public Version CurrentVersion
        {
            get { return null; }
        }

        public UpdateCheckInfo CheckForDetailedUpdate()
        {
            throw new InvalidDeploymentException("Not deployed.");
        }

        public bool Update()
        {
            throw new InvalidDeploymentException("Not deployed.");
        }
    }

    public class UpdateCheckInfo
    {
        public bool UpdateAvailable
        {
            get { return false; }
        }
    }

    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message) { }
    }
}
