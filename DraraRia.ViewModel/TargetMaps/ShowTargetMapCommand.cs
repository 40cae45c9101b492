/*
 * Opens a target map's file through the shell with Process.Start, then closes the dialog through
 * the closer given at construction. If Process.Start throws, the view stays open.
 */
using DraraRia.ViewModel.Command.Core;
using DraraRia.ViewModel.View;

namespace DraraRia.ViewModel.TargetMaps
{
    using DraraRia.Model;
    using System.Diagnostics;

    public class ShowTargetMapCommand : GenericCommandBase<TargetMap>, IShowTargetMapCommand
    {
        private readonly Core.IViewCloser closer;

        public ShowTargetMapCommand(Core.IViewCloser closer)
        {
            this.closer = closer;
        }

        protected override void ExecuteInternal(TargetMap targetMap)
        {
            Process.Start(targetMap.FileName);

            this.closer.Close();
        }
    }
}
