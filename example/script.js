function onLoad(executionContext) {
    executionContext.getFormContext().ui.setFormNotification("Loaded", "INFO", "load");
}
